/*
 * Runs the forge tab around one saved candidate equipment id kept in the
 * current_save_build_equip_id player property. The player can reroll that candidate for ruby or
 * build it by spending equip_val, and each action sends one sync request. After a build, the
 * callback rerolls for free. The reroll callback redraws through FreshUI, which itself rolls a
 * free candidate when none is saved.
 */
using UnityEngine;
using UnityEngine.UI;
using Grow;
using System.Collections.Generic;
using Com.Communication;
using MILAREL.UI;
using ProtoBuf;

public class EquipBuildCtrl : MonoBehaviour
{
    public Text equipBuildDetail;
    public GameObject buildBtn;
    public GameObject refreshBtn;
    public Text equipVal;
    public Text costEquipVal;
    public Transform itemTrans;

    public ItemDetailComponent itemDetailComponentPrefab;
    public Transform itemDetailComponentParent;
    ItemDetailComponent itemDetailComponent;
    void Awake()
    {
        itemDetailComponent = Instantiate(itemDetailComponentPrefab);
        UnityTools.SetCenterParent(itemDetailComponent.transform, itemDetailComponentParent);

        // 随机调用次方法
        UGUIEventListener.Get(refreshBtn).onClick = delegate(GameObject go)
        {
            // A manual reroll needs at least 50 ruby, the same amount that
            // RandomNextBuildEquip(false) deducts.
            if (GrowFun.Ins.growFullPlayer.ruby < 50)
            {
                UIBoxManager.Instance.CreatePopMessage("灵石不足");
                return;
            }
            RandomNextBuildEquip(false);
        };

        UGUIEventListener.Get(buildBtn).onClick = delegate(GameObject go)
        {
            GrowPlayerProp gpp = GrowFun.Ins.growFullPlayer.instPlayerProps[PlayerPropEnum.current_save_build_equip_id.ToString()];
            if (string.IsNullOrEmpty(gpp.instPlayerProp.propVal))
                return;

            DictEquipEquip.Model equipModel = DictDataManager.Instance.dictEquipEquip.GetModel(gpp.instPlayerProp.propVal);
            if (equipModel == null)
                return;

            // Example: equip_val 80 against a build cost of 100 shows the shortage message and
            // sends nothing.
            if (GrowFun.Ins.growFullPlayer.equip_val < equipModel.build_cost_equip_val)
            {
                UIBoxManager.Instance.CreatePopMessage("练气值不足");
                return;
            }

            CSSyncInstData netData = new CSSyncInstData();
            netData.addEquips.Add(equipModel.id);
            // The same request grants the equipment, subtracts its cost and counts one more build.
            GrowNet.AddPlayerPropCount(netData, "equip_val", -equipModel.build_cost_equip_val);
            GrowNet.AddPlayerPropCount(netData, "build_equip_count", 1);

            GrowNet.PushSyncInstData(netData, GrowNet.CSMessageType.equip_val_build_equip, delegate(bool obj)
            {
                if (obj)
                {
                    UIBoxManager.Instance.CreatePopMessage("成功打造:" + equipModel.name);
                    // A successful build picks the next candidate at once without charging ruby.
                    RandomNextBuildEquip(true);
                }
            });
        };
    }


    void RandomNextBuildEquip(bool isAuto)
    {
        GrowPlayerProp gpp = GrowFun.Ins.growFullPlayer.instPlayerProps[PlayerPropEnum.current_save_build_equip_id.ToString()];
        // The candidates are the equipment models whose source is equip_val, and the index comes
        // from the game's shared random utility.
        List<DictEquipEquip.Model> equipModels = DictDataManager.Instance.dictEquipEquip.GetModelsByFrom(DictEquipEquipFromEnum.equip_val);

        int ind = GrowFun.Ins.randomUtil.Range(0,equipModels.Count);
        string equipId = equipModels[ind].id;

        // The property changes locally before the request is sent, so code that runs right after
        // this call already sees the new id.
        gpp.instPlayerProp.propVal = equipId;

        CSSyncInstData netData = new CSSyncInstData();
        netData.updateInstPlayerProps.Add(gpp.instPlayerProp);


        // isAuto true skips the charge; false adds a -50 ruby change to the same request.
        if (isAuto)
        {
        }
        else
        {
            // 自动下的不消耗钥匙
            GrowNet.AddPlayerPropCount(netData, "ruby", -50);
        }
        

        // 随机情况下 更改记录
        GrowNet.PushSyncInstData(netData, GrowNet.CSMessageType.equip_val_random_equip, delegate(bool obj)
        {
            // Redraws whether or not the sync succeeded.
            FreshUI();
        });
    }

    public void DoOpen()
    {
        equipBuildDetail.text = LanguageUtil.Get("equipBuildDetail");
        
        FreshUI();
    }

    void FreshUI()
    {
        equipVal.text = "练气值:" + GrowFun.Ins.growFullPlayer.equip_val;
        GrowPlayerProp gpp = GrowFun.Ins.growFullPlayer.instPlayerProps[PlayerPropEnum.current_save_build_equip_id.ToString()];

        if (string.IsNullOrEmpty(gpp.instPlayerProp.propVal))
        {
            // With no saved candidate, a free roll runs first; it sets propVal synchronously, so
            // the lookups below use the new id.
            RandomNextBuildEquip(true);
        }

        DictEquipEquip.Model equipModel = DictDataManager.Instance.dictEquipEquip.GetModel(gpp.instPlayerProp.propVal);
        costEquipVal.text = "需要消耗的练气值:" + equipModel.build_cost_equip_val;

        itemDetailComponent.InitEquip(gpp.instPlayerProp.propVal);
    }

    public void DoClose()
    {

    }
}
