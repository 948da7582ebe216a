/*
 * Equipment header that extends GrowEquipItemDetailComponent and adds equip, remove and detail
 * buttons. The host page first registers itself through SetEquipPage or SetEquipDetailPage, then
 * calls ShowEquip, which fills the display and wires the buttons for the equipment's wearing state
 * and the page that is set. ClearData drops both references and clears the display.
 */
using Grow;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;

public class EquipIntelationItem : GrowEquipItemDetailComponent
{
    public GameObject equipBtn;
    public GameObject dropBtn;
    public GameObject detailBtn;
    private EquipPage equipPage;
    private EquipDetailPage equipDetailPage;

    public EquipIntelationItem()
    {
    }

    public void ClearData()
    {
        equipPage = null;
        equipDetailPage = null;
        CLearUI();
    }

    public void SetEquipPage(EquipPage equipPage)
    {
        this.equipPage = equipPage;
    }

    public void SetEquipDetailPage(EquipDetailPage equipDetailPage)
    {
        this.equipDetailPage = equipDetailPage;
    }

    void InitEvent()
    {
        //穿装备事件填充
        if (equipBtn != null)
        {
            //如果有，说明是在装备界面使用，否者，肯定是其他界面
            if (growEquip.instEquip.heroUid > 0)
            {
                equipBtn.SetActive(false);
            }else if (equipPage != null)
            {
                equipBtn.SetActive(true);
                UGUIEventListener.Get(equipBtn).onClick = (GameObject go) =>
                {
                    if (!growEquip.fullPlayer.isSelf)
                    {
                        return;
                    }
                    MILARELDebug.LogWarning("equip logic");
                    // A single equip request is built for the EquipPage's slot and magic flag.
                    // After the hero equips it, the attribute change is shown and the EquipPage
                    // closes.
                    GrowHero.OneKeyEquip oneKeyEquip = new GrowHero.OneKeyEquip();
                    oneKeyEquip.equipPos = equipPage.equipPos;
                    oneKeyEquip.magic = equipPage.magic;
                    oneKeyEquip.newGE = growEquip;
                    List<GrowHero.OneKeyEquip> oneKeyEquips = new List<GrowHero.OneKeyEquip>();
                    oneKeyEquips.Add(oneKeyEquip);

                    NormalAttributeData beforeNormalAttribtue = equipPage.growHero.normalAttribute;
                    equipPage.growHero.EquipEquipments(oneKeyEquips, new System.Action(()=> {
                        NormalAttributeData afterNormalAttribute = equipPage.growHero.normalAttribute;
                        afterNormalAttribute.Des(beforeNormalAttribtue);
                        UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(afterNormalAttribute));
                        equipPage.Close();
                    }));
                };
            }else
            {
                equipBtn.SetActive(false);
            }
        }

        if (dropBtn != null)
        {
            // Remove is shown only for worn equipment. It sends a cloned record with heroUid -1,
            // and on success closes the page set through SetEquipDetailPage.
            if (growEquip.instEquip.heroUid <= 0)
            {
                dropBtn.SetActive(false);
            }
            else
            {
                dropBtn.SetActive(true);
                UGUIEventListener.Get(dropBtn).onClick = (GameObject go) =>
                {
                    if (!growEquip.fullPlayer.isSelf)
                    {
                        return;
                    }
                    Com.Communication.PBInstEquip pbInstEquip = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstEquip>(growEquip.instEquip);
                    pbInstEquip.heroUid = -1;
                    GrowNet.PushSyncInstData(new Com.Communication.CSSyncInstData
                    {
                        updateInstEquips = { pbInstEquip}
                    }, GrowNet.CSMessageType.hero_drop_equip, (bSuccess) =>
                    {
                        if (bSuccess)
                        {
                            equipDetailPage.Close();
                        }
                    }, true);
                };
            }
        }
        if (detailBtn != null)
        {
            UGUIEventListener.Get(detailBtn).onClick = (GameObject go) =>
            {
                if (!growEquip.fullPlayer.isSelf)
                {
                    return;
                }

                // Opens the detail page with the ids of the equipment and of its owning player,
                // which EquipDetailPage reads as equipUid and pid.
                UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + growEquip.instEquip.id+"&pid="+growEquip.fullPlayer.instPlayer.id, detailBtn.transform.position);
            };
        }
    }

    /// <summary>
    /// Buttons are wired again on every show, so each call replaces the click handlers from the
    /// previous equipment.
    /// </summary>
    public void ShowEquip(GrowEquip ge)
    {
        FreshUI(ge);
        InitEvent();
    }
}
