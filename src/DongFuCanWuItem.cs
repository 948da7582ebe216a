/*
 * One study entry that shows the good it needs and its state for the mode given by openType. Init
 * stores the entry and the callback, fills the icon and name, and grays the text when the entry is
 * not yet studied. It then chooses the detail text and the button and state labels from the mode,
 * the studied flag and whether the entry's task condition is met. The button, wired once in Awake,
 * sends the stored entry's id to the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[XLua.LuaCallCSharp]
public class DongFuCanWuItem : UIItemPool
{
    public CommonModelComponent itemDetailComponent;
    public GameObject canwuBtn;
    public Text canwuBtnText;
    public Text canwuState;
    public Text goodName;
    public Text produceDetail;
    public Action<string> onClick;
    DictPlayerDongfuCanwu.Model model;

    void Awake()
    {
        // Registered before Init runs; a click before any callback is set does nothing.
        MILAREL.UI.UGUIEventListener.Get(canwuBtn.gameObject).onClick = (go) =>
        {
            if (onClick != null)
            {
                onClick(model.id);
            }
        };
    }  

    public void Init(DictPlayerDongfuCanwu.Model model, string openType, bool hadCanwu,Action<string> oonClick)
    {
        this.model = model;
        this.onClick = oonClick;
        DictGood.Model _model = DictDataManager.Instance.dictGood.GetModel(model.canwu_need_goodId);
        itemDetailComponent.SetOut(_model);
        goodName.text = _model.good_name;
        //已经领悟
        if (hadCanwu)
        {
            goodName.color = Color.white;
            produceDetail.color = Color.white;
        }
        else
        {

            goodName.color = Color.gray;
            produceDetail.color = Color.gray;
        }
        // Only the canwu mode shows canwu_detail; every other mode shows produce_detail.
        if (openType.Equals("canwu"))
        {
            produceDetail.text = model.canwu_detail;
        }
        else
        {
            produceDetail.text = model.produce_detail;
        }
        // In canwu mode the button stays visible until the entry is studied. In any other mode it
        // shows only after studying, labelled with the localized mode name.
        switch (openType)
        {
            case "canwu":
                if (hadCanwu)
                {
                    canwuBtn.SetActive(false);
                    canwuState.text = "已参悟";
                    canwuState.color = Color.white;
                }
                else
                {
                    //是否满足领悟的条件
                    canwuBtn.SetActive(true);
                    //背包是否有该物品
                    if (CommonDataUtil.CheckTaskCondition(model.canwu_custom_tasks))
                    {
                        canwuBtnText.text = "参悟";
                        canwuBtnText.color = Color.green;
                        canwuState.text = "可参悟";
                        canwuState.color = Color.green;
                    }
                    else
                    {
                        canwuBtnText.text = "参悟";
                        canwuBtnText.color = Color.white;
                        canwuState.text = "材料不足";
                        canwuState.color = Color.red;
                    }
                }
                break;
            default:
                // This branch sets canwuState for both the studied and the unstudied entry.
                if (hadCanwu)
                {
                    canwuBtn.SetActive(true);
                    canwuState.text = "已参悟";
                    canwuState.color = Color.white;
                    canwuBtnText.text = LanguageUtil.Get(openType);
                    canwuBtnText.color = Color.green;
                }
                else
                {
                    // Not studied in this mode: there is no button, and the state label tells
                    // whether the task condition is met.
                    canwuBtn.SetActive(false);
                    //背包是否有该物品
                    if (CommonDataUtil.CheckTaskCondition(model.canwu_custom_tasks))
                    {
                        canwuState.text = "可前往领悟";
                        canwuState.color = Color.green;
                    }
                    else
                    {
                        canwuState.text = "未参悟";
                        canwuState.color = Color.red;
                    }
                }
                break;
        }
    }
}
