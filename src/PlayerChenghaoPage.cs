/*
 * Lists every title from the dictionary and shows details for the selected id, with a button to
 * activate it once its tasks are met or to equip it once it is active. currentId is the shared
 * selection. FreshUI sets it from the equipped title and OnClick changes it. The two server pushes
 * send it, and their callbacks refresh the player's attributes and redraw the details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Communication;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class PlayerChenghaoPage : UIPage
{
    public PlayerChenghaoItem itemPrefab;

    public GridLayoutGroup grid;

    public GameObject equipBtn;
    public GameObject activeBtn;
    public GameObject notActive;
    public Text currentEquip;
    public Text jihuoAttriVal;
    public Text equipAttriVal;
    public Text conditionVal;

    UIItemPoolCtrl<PlayerChenghaoItem> pool = new UIItemPoolCtrl<PlayerChenghaoItem>();
    /// <summary>
    /// Selected title id. It falls back to 1 when the equipped id matches no dictionary entry.
    /// </summary>
    int currentId = 1;
    public override void DoLoad()
    {
        itemPrefab.gameObject.SetActive(false);
        UGUIEventListener.Get(equipBtn).onClick = OnEquipChenghao;
        UGUIEventListener.Get(activeBtn).onClick = OnActiveChenghao;
    }

    private void OnEquipChenghao(GameObject go)
    {
        CSSyncInstData reqCSSync = new CSSyncInstData();
        // Stores the selection as the long player property current_equip_chenghao_id. The callback
        // refreshes attributes before the label and details are redrawn.
        Grow.GrowNet.SetPlayerLongPropVal(reqCSSync, "current_equip_chenghao_id", currentId);
        Grow.GrowNet.PushSyncInstData(reqCSSync, Grow.GrowNet.CSMessageType.equip_chenghao_id, (Com.Communication.SCSyncInstData obj) =>
        {
            Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.FreshPlayerAttribute();
            DictPlayerChenghao.Model dictM = DictDataManager.Instance.dictPlayerChenghao.GetModel(currentId);
            currentEquip.text = "当前称号《" + dictM.name + "》";
            FreshDestail(currentId);
        }, true);
    }

    private void OnActiveChenghao(GameObject go)
    {
        DictPlayerChenghao.Model m = DictDataManager.Instance.dictPlayerChenghao.GetModel(currentId);
        // Checked again here, so an unmet condition only pops a message and sends nothing.
        bool bo = CommonDataUtil.CheckTaskCondition(m.tasks);
        if (!bo)
        {
            UIBoxManager.Instance.CreatePopMessage("未完成激活条件");
            return;
        }
        // The activated list is extended with '#' and the id, then sent back whole. For example,
        // "1#3" becomes "1#3#5" when id 5 is activated.
        string str = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.GetStringPropValByPropEnum("active_chenghao_list");
        str = str + '#' + currentId.ToString();
        CSSyncInstData reqCSSync = new CSSyncInstData();
        Grow.GrowNet.SetPlayerStringPropVal(reqCSSync, "active_chenghao_list", str);
        Grow.GrowNet.PushSyncInstData(reqCSSync, Grow.GrowNet.CSMessageType.active_chenghao_id, (Com.Communication.SCSyncInstData obj) =>
        {
            Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.FreshPlayerAttribute();
            FreshDestail(currentId);
        }, true);
    }

    protected override void DoOpen()
    {
        FreshUI();
    }


    private void FreshUI()
    {
        // Pooled items are hidden first and then handed out again, one per dictionary entry.
        CloseUI();
        List<DictPlayerChenghao.Model> list = DictDataManager.Instance.dictPlayerChenghao.getList();
        foreach (DictPlayerChenghao.Model item in list)
        {
            PlayerChenghaoItem poolItem = pool.GetTaskItem(grid, itemPrefab);
            poolItem.Init(item.id, OnClick);
        }
        grid.SetGridAdaption(list.Count, false);
        long currentEquipVal = Grow.GrowFun.Ins.growFullPlayer.GetLongPropValByPropEnum("current_equip_chenghao_id");
        DictPlayerChenghao.Model m = DictDataManager.Instance.dictPlayerChenghao.GetModel((int)currentEquipVal);
        if (m == null)
        {
            currentEquip.text = "当前未佩戴称号";
        }
        else
        {
            currentEquip.text = "当前称号《" + m.name + "》";
        }

        // The selection follows the equipped title, or id 1 when nothing valid is equipped, and
        // the matching cell is then marked.
        if (m == null)
        {
            currentId = 1;
        }
        else
        {
            currentId = (int)currentEquipVal;
        }

        PlayerChenghaoItem item1 = pool.items.Find((obj) =>
        {
            return obj.id == currentId;
        });
        item1.selected.SetActive(true);
        FreshDestail(currentId);
    }

    private void CloseUI()
    {
        pool.Hide();
    }

    private void OnClick(PlayerChenghaoItem click)
    {
        // The previous cell's mark is cleared before the clicked one is marked, so exactly one
        // cell shows as selected.
        PlayerChenghaoItem item1 = pool.items.Find((obj) =>
        {
            return obj.id == currentId;
        });
        item1.selected.SetActive(false);

        currentId = click.id;
        click.selected.SetActive(true) ;

        FreshDestail(currentId);
    }

    private void FreshDestail(int id)
    {
        DictPlayerChenghao.Model model = DictDataManager.Instance.dictPlayerChenghao.GetModel(id);
        // An id already in the activated list offers equip. Otherwise the activate button shows
        // when the tasks are met, and the not-active marker shows when they are not.
        if (Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.active_chenghao_list.Contains(id.ToString()))
        {
            equipBtn.SetActive(true);
            activeBtn.SetActive(false);
            notActive.SetActive(false);
        }
        else
        {
            equipBtn.SetActive(false);

            bool bo = CommonDataUtil.CheckTaskCondition(model.tasks);
            if (bo)
            {
                activeBtn.SetActive(true);
                notActive.SetActive(false);
            }
            else
            {
                activeBtn.SetActive(false);
                notActive.SetActive(true);

            }

        }

        // jihuo and peidai index ability entries, whose descriptions fill the two attribute texts.
        jihuoAttriVal.text = DictDataManager.Instance.dictAbility.GetModel(model.jihuo).desc;
        equipAttriVal.text = DictDataManager.Instance.dictAbility.GetModel(model.peidai).desc;
        conditionVal.text = model.desc;
    }


}
