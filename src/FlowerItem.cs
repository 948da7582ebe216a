/*
 * Shows one giftable good as a list row: its model art, owned count, name and the affection it
 * adds, plus a button whose label depends on whether the player owns any. Init stores the id and
 * callback, then FreshUI reads the dictionary and the player's goods.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using  MILAREL.UI;
using Grow;

public class FlowerItem : UIItemPool
{
    public CommonModelComponent commonComponent;
    public Text num;
    public Text flowerName;
    public Text flowerVal;
    public GameObject btn;
    public Text btnDesc;
    private String goodId;
    public Action<string> onClick;

    public DictGood.Model goodModel
    {
        get
        { 
            return DictDataManager.Instance.dictGood.GetModel(goodId);
        }
    }

    private void Awake()
    {
        // The listener is registered once, and onClick is read at click time, so a later Init can
        // replace the callback without adding a second listener.
        UGUIEventListener.Get(btn).onClick += go =>
        {
            if (onClick != null) onClick(goodId);
        };
    }

    public void Init(Action<string> _onClickBtn, string flowerId)
    {
        onClick = _onClickBtn;
        goodId = flowerId;
        FreshUI();
    }

    public void FreshUI()
    {
        commonComponent.SetOut(goodModel);
        var growGood = GrowFun.Ins.growFullPlayer.GetGrowGood(goodId);
        if (growGood != null)
        {
            num.text = "X" + growGood.instGood.goodNum;
            btnDesc.text = "送礼";
        }
        else
        {
            num.text = "X" + "0";
            btnDesc.text = "购买";
        }
        flowerName.text = goodModel.good_name;
        flowerVal.text = "增加" + goodModel.add_exp + "点好感度";

    }
}
