/*
 * Drives the hero equipment panel: one slot view per equipment and magic position, plus one-key
 * equip and one-key unequip actions. Awake clones the hidden prefab into every position. Init must
 * supply the three callbacks before any slot or button is clicked, because they are invoked
 * without null checks. ShowHero fills the slots from a player's GrowHero and shows the one-key
 * buttons only for the local player's own hero, and the one-key methods send their change lists to
 * the server and report back through a callback.
 */
using Com.Communication;
using Grow;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;


public class MainHeroEquipCtrl : MonoBehaviour
{
    /// <summary>
    /// Anchor transforms; their count decides how many equipment slot views Awake creates.
    /// </summary>
    public Transform[] equipPoss;
    public Transform[] magicPoss;
    /// <summary>
    /// Rebuilt by Awake to match equipPoss and magicPoss, so any values set in the inspector are
    /// replaced.
    /// </summary>
    public GameObject[] equipComponents;
    public GameObject[] magicComponents;
    public GameObject equipPrefab;
    public GameObject oneKeyEquipBtn;
    public GameObject oneKeyDropBtn;

    Action<HeroEquipItem> onClickHeroEquipItem;
    Action onClickHeroOneKeyEquip;
    Action onClickHeroOneKeyDrop;

    public void OnClickHeroEquipItem(HeroEquipItem item)
    {
        onClickHeroEquipItem(item);
    }

    public void Init(Action<HeroEquipItem> onClickEquipItem, Action onClickOneKeyEquip, Action onClickOneKeyDrop)
    {
        onClickHeroEquipItem = onClickEquipItem;
        onClickHeroOneKeyEquip = onClickOneKeyEquip;
        onClickHeroOneKeyDrop = onClickOneKeyDrop;
    }

    void Awake()
    {
        // The template is hidden so only the clones appear; each clone is activated on its own.
        equipPrefab.SetActive(false);
        equipComponents = new GameObject[equipPoss.Length];
        magicComponents = new GameObject[magicPoss.Length];
        for (int i = 0; i < equipPoss.Length; i++)
        {
            var go = GameObject.Instantiate(equipPrefab);
            UnityTools.SetCenterParent(go.transform, equipPoss[i]);
            // Each clone is named by its slot index, and Init receives the same index plus whether
            // it is a magic slot.
            go.name = i.ToString();
            go.SetActive(true);
            var component = go.GetComponent<HeroEquipItem>();
            component.Init(OnClickHeroEquipItem, i, false);
            equipComponents[i] = go;
        }

        for(int i = 0; i < magicPoss.Length; i++)
        {
            var go = GameObject.Instantiate(equipPrefab);
            UnityTools.SetCenterParent(go.transform, magicPoss[i]);
            go.SetActive(true);
            go.name = i.ToString();
            var component = go.GetComponent<HeroEquipItem>();
            component.Init(OnClickHeroEquipItem, i, true);
            magicComponents[i] = go;
        }

        UGUIEventListener.Get(oneKeyEquipBtn).onClick = (GameObject go) => {
            onClickHeroOneKeyEquip();
        };

        UGUIEventListener.Get(oneKeyDropBtn).onClick = (GameObject go) => {
            onClickHeroOneKeyDrop();
        };
    }

    /// <summary>
    /// Builds one update per equipped item with heroUid set to -1, using deep copies so the hero's
    /// own records stay unchanged until the server responds. Empty slots are skipped. callBack runs
    /// when the push returns, whatever bSuccess is.
    /// </summary>
    public void OneKeyDropEquipMents(GrowHero gh, Action callBack)
    {
        List<PBInstEquip> modifys = new List<PBInstEquip>();

        for(int i = 0; i < gh.equipGEs.Length; i++)
        {
            if (gh.equipGEs[i] == null) continue;
            var pb = ProtoBuf.Serializer.DeepClone(gh.equipGEs[i].instEquip);
            pb.heroUid = -1;
            modifys.Add(pb);
        }

        for(int i = 0; i < gh.magicGEs.Length; i++)
        {
            if (gh.magicGEs[i] == null) continue;
            var pb = ProtoBuf.Serializer.DeepClone(gh.magicGEs[i].instEquip);
            pb.heroUid = -1;
            modifys.Add(pb);
        }

        var push = new CSSyncInstData();
        push.updateInstEquips.AddRange(modifys);

        GrowNet.PushSyncInstData(push, GrowNet.CSMessageType.one_key_drop_equips, (bool bSuccess) =>
        {
            callBack();
        },true);
    }

    /// <summary>
    /// Collects the suggested items from equipsTips and magicTips into slot assignments and hands
    /// them to gh.EquipEquipments. The showded list holds instance ids already assigned, so one
    /// item never fills two slots. An equipment slot whose tip is taken is skipped, while a magic
    /// slot asks CanTipEquip for another candidate that excludes those ids. When nothing is
    /// assigned the method returns without calling callBack.
    /// </summary>
    public void OnKeyEquipEquipMents(GrowHero gh, Action callBack)
    {
        List<long> showded = new List<long>();
        List<GrowHero.OneKeyEquip> ls = new List<GrowHero.OneKeyEquip>();
        for (int i = 0; i < equipComponents.Length; i++)
        {
            // equipsTips is indexed by the slot view count, so the hero's tip array needs at least
            // as many entries as equipComponents.
            if (gh.equipsTips[i] == null) continue;
            if (showded.Contains(gh.equipsTips[i].instEquip.id)) continue;
            GrowHero.OneKeyEquip equip = new GrowHero.OneKeyEquip();
            equip.equipPos = i;
            equip.magic = false;
            equip.newGE = gh.equipsTips[i];
            ls.Add(equip);
            showded.Add(gh.equipsTips[i].instEquip.id);
        }

        for (int i = 0; i < magicComponents.Length; i++)
        {
            // The slot type name is the enum member at 7 + i, and it is passed to CanTipEquip as
            // the type filter.
            string equipByEnum = ((DictEquipEquipTypeEnum)(7 + i)).ToString();
            if (gh.magicTips[i] == null) continue;
            GrowEquip found = gh.magicTips[i];
            if (showded.Contains(gh.magicTips[i].instEquip.id))
            {
                found = GrowFun.Ins.CanTipEquip(gh, gh.magicGEs[i], equipByEnum, showded);
                if (found == null) continue;
            }
            GrowHero.OneKeyEquip equip = new GrowHero.OneKeyEquip();
            equip.equipPos = i;
            equip.magic = true;
            equip.newGE = found;
            ls.Add(equip);
            showded.Add(found.instEquip.id);
        }

        if (ls.Count <= 0)
        {
            return;
        }
        gh.EquipEquipments(ls, () =>
        {
            callBack();
        });
    }

    /// <summary>
    /// Clears every slot view; it is used when the requested hero is not found.
    /// </summary>
    public void EmptyAllEquips()
    {
        for (int i = 0; i < equipComponents.Length; i++)
        {
            equipComponents[i].GetComponent<HeroEquipItem>().ShowEquipInfo(null, null);
        }

        for (int i = 0; i < magicComponents.Length; i++)
        {
            magicComponents[i].GetComponent<HeroEquipItem>().ShowEquipInfo(null, null);
        }
    }

    public void EquipAllEquips(GrowHero gh)
    {
        for (int i = 0; i < equipComponents.Length; i++)
        {
            equipComponents[i].GetComponent<HeroEquipItem>().ShowEquipInfo(gh.equipGEs[i], gh.equipsTips[i]);
        }

        for (int i = 0; i < magicComponents.Length; i++)
        {
            magicComponents[i].GetComponent<HeroEquipItem>().ShowEquipInfo(gh.magicGEs[i], gh.magicTips[i]);
        }
    }

    /// <summary>
    /// Looks up the hero by player id and hero id. When the hero is missing, the slots are emptied
    /// and the red tip is hidden; otherwise the slots and the red tip follow the hero's data.
    /// </summary>
    public void ShowHero(long pid, string heroId)
    {
        var gh = GrowFun.Ins.players[pid].GetGrowHero(heroId);
        if (gh == null)
        {
            EmptyAllEquips();
            oneKeyEquipBtn.GetComponent<RedTipBtn>().redTip.SetActive(false);
        }
        else
        {
            EquipAllEquips(gh);
            oneKeyEquipBtn.GetComponent<RedTipBtn>().redTip.SetActive(gh.heroEquipTip);
        }

        // The one-key buttons appear only when a hero was found and it belongs to the local
        // player.
        if (gh != null && gh.fullPlayer.isSelf)
        {
            oneKeyEquipBtn.SetActive(true);
            oneKeyDropBtn.SetActive(true);
        }
        else
        {
            oneKeyEquipBtn.SetActive(false);
            oneKeyDropBtn.SetActive(false);
        }
    }

    public void ClearUI()
    {
        for (int i = 0; i < equipComponents.Length; i++)
        {
            equipComponents[i].GetComponent<HeroEquipItem>().ClearUI();
        }

        for (int i = 0; i < magicComponents.Length; i++)
        {
            magicComponents[i].GetComponent<HeroEquipItem>().ClearUI();
        }
    }
}
