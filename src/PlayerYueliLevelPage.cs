/*
 * Lists every yueli level from the dictionary, details the selected one's attribute bonus and
 * reward, and lets the player advance one level at a time. currentLv is the selected level, not
 * the player's: DoOpen sets it to the player's level, row clicks move it, and the advance button
 * compares it with yueliLevModel. Advancing sends one sync that spends upExp and raises yueliLev;
 * on success the page recomputes attributes, pops the gain and rebuilds.
 */
using MILAREL.UI;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerYueliLevelPage : UIPage
{
    public Text lv;
    public Text lvName;
    public PlayerYueliLevItem itemPrefab;

    public Text yueliVal;
    public Text attriVal;
    public Text rewatdVal;

    
    public GridLayoutGroup grid;
    public GameObject hadPass;
    public GameObject advanceBtn;

    /// <summary>
    /// Rows are pooled; FreshUI returns them all before handing them out again.
    /// </summary>
    UIItemPoolCtrl<PlayerYueliLevItem> pool = new UIItemPoolCtrl<PlayerYueliLevItem>();

    int currentLv = 1;
    public override void DoLoad()
    {
        itemPrefab.gameObject.SetActive(false);
        UGUIEventListener.Get(advanceBtn).onClick = (go) =>
        {
            // Selecting the current level does nothing; only the next level, id + 1, can be
            // bought.
            if (currentLv == Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.id)
            {
                return;
            }
            if (currentLv == Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.id +1  )
            {
                // The cost is the upExp of the player's current level model, so with 300 yueli and
                // upExp 500 the request is refused.
                if( Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.upExp > Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueli_val)
                {
                    UIBoxManager.Instance.CreatePopMessage("阅历不够，无法提升");
                    return;
                }

                Com.Communication.CSSyncInstData csData = new Com.Communication.CSSyncInstData();
                Grow.GrowNet.AddPlayerPropCount(csData, "yueli_val", -Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.upExp);

                // The player record is deep-cloned and the clone carries the raised level, so the
                // request is built without editing the local record.
                var cloneData = ProtoBuf.Serializer.DeepClone(Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.instPlayer);
                cloneData.yueliLev++;
                csData.updateInstPlayer = cloneData;
                // The attribute object held before the request is passed to Des after
                // FreshPlayerAttribute, and the result becomes the popped gain message.
                var beforeNormalAttribtue = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliAttributeData;
                Grow.GrowNet.PushSyncInstData(csData, Grow.GrowNet.CSMessageType.player_yueli_dengji_tisheng, (ret) =>
                {
                    if (ret)
                    {
                        Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.FreshPlayerAttribute();
                       NormalAttributeData changeAttribute=  Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliAttributeData;

                        changeAttribute.Des(beforeNormalAttribtue);

                        SoundManager.Instance.PlayClip("audio/ui/hero_up");
                        UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxishengxin");
                        UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(changeAttribute));

                        FreshUI();
                    }
                },true);
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage("无法跨级提升阅历等级");
                return;
            }
        };
    }
    protected override void DoOpen()
    {


        currentLv = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.id;
        FreshUI();
    }
    void FreshUI()
    {
        // Each refresh hands out one pooled row per dictionary level, and the header shows the
        // player's level, name and yueli progress as current/upExp, e.g. 300/500.
        CloseUI();

        var list = DictDataManager.Instance.dictPlayerYueliLevel.getList();

        foreach (var iter in list)
        {
            PlayerYueliLevItem item = pool.GetTaskItem(grid, itemPrefab);
            item.Init(iter.id, OnClick);
        }

        grid.SetGridAdaption(list.Count, false);
       var current= Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel;
        lv.text = current.id + "阶";
        lvName.text = RichTextUtil.AddColor(current.name, current.qulity);
        yueliVal.text = Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueli_val + "/" + Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.upExp;
        // Init switched every marker off, so the row for currentLv is found and marked again; this
        // needs currentLv to be a level in the dictionary.
        var item2 = pool.items.Find((obj) =>
        {
            return obj.id == currentLv;
        });
         item2.selected.SetActive(true);
        FreshDestail(currentLv);
    }
    void FreshDestail(int lv)
    {
        var model = DictDataManager.Instance.dictPlayerYueliLevel.GetModel(lv);
        // The next level gets the advance button, levels at or below the player's show the passed
        // marker, and higher levels show neither.
        if (lv==Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.id+1)
        {
            advanceBtn.SetActive(true);
            hadPass.SetActive(false);
        }
        else if(lv<=Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.yueliLevModel.id)
        {
            advanceBtn.SetActive(false);
            hadPass.SetActive(true);
        }
        else
        {
            advanceBtn.SetActive(false);
            hadPass.SetActive(false);
        }

        attriVal.text = DictDataManager.Instance.dictAbility.GetModel(model.advance_add).desc;
        // An empty reward_task means no reward and shows the placeholder text.
        if (string.IsNullOrEmpty(model.reward_task))
        {
            rewatdVal.text = "无";
        }
        else
        {
            rewatdVal.text = CommonDataUtil.GetDropsToStrings(CommonDataUtil.ConvertRewardsToDropData(
                DictDataManager.Instance.dictRewardTask.GetModel(model.reward_task).rewards));
        }


    }

    void OnClick(PlayerYueliLevItem click)
    {
        // The previously selected row is unmarked before the selection moves to the clicked row.
        var item2 = pool.items.Find((obj) =>
        {
            return obj.id == currentLv;
        });
        item2.selected.SetActive(false);

        currentLv = click.id;
        click.selected.SetActive(true);

        FreshDestail(currentLv);

    }
    void CloseUI()
    {
        pool.Hide();
    }
}

/// <summary>
/// One level row: Init stores the level and click callback, and the mask covers levels more than
/// one above the player's, e.g. at level 3 rows up to 4 are open and 5 onward masked.
/// </summary>
public class PlayerYueliLevItem : UIScroolRectItem
{
    public GameObject mask;
    /// <summary>
    /// 选中背景
    /// </summary>
    public GameObject selected;

    public Text lv;
    public Text lvName;
    public int id
    {
        get;
        private set;
    }

    Action<PlayerYueliLevItem> onClick;
    protected override void OnClick()
    {
        if (onClick != null)
        {
            onClick(this);
        }
    }

    public void Init(int lv,Action<PlayerYueliLevItem> callBack)
    {
        onClick = callBack;
        id = lv;
        this.lv.text =lv+ "阶";
        DictPlayerYueliLevel.Model model = DictDataManager.Instance.dictPlayerYueliLevel.GetModel(lv);
        lvName.text = RichTextUtil.AddColor( model.name,model.qulity);
        if (id <=Grow.GrowFun.Ins.growFullPlayer.yueliLevModel.id+1)
        {
            mask.SetActive(false);
        }
        else
        {
            mask.SetActive(true);
        }
        selected.SetActive(false);

    }
}
