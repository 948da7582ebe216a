/*
 * One product in the recharge list. FreshUI fills icon, amount, title and description from the
 * recharge dictionary and keeps the product id and buy callback. The button handler bound once in
 * Awake reads those fields at click time, so a pooled item can be refilled for another product.
 * ClearUI drops the callback, so later clicks do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using MILAREL.UI;
using DG.Tweening;
using System;
using Grow;

public class RechargeItemDetailComponent :UIItemPool
{
    /// <summary>
    /// 奖励
    /// </summary>
    public RewardItemComponent commonModelComponent;

    public Text rechargeName;

    public Text rechargeDesc;

    public RewardSubComponent rewardSubComponent;

    public GameObject btn;

    private Action<string> onBuy;

    private string rechargeId;

    public RechargeItemDetailComponent()
    {
    }

    private void Awake()
    {
        UGUIEventListener.Get(btn).onClick = (go) =>
        {
            if (onBuy != null)
            {
                onBuy(rechargeId);
            }
        };
    }


    public void ClearUI()
    {
        onBuy = null;
        rechargeId = string.Empty;
        rewardSubComponent.ClearRewards();
    }

    public void FreshUI(string rechargeId, Action<string> onClick)
    {
        ClearUI();
        onBuy = onClick;
        this.rechargeId = rechargeId;
        DictRecharge.Model rechargeModel = DictDataManager.Instance.dictRecharge.GetModel(rechargeId);
        commonModelComponent.SetReChargeItem(rechargeModel);
        commonModelComponent.numText.text = "X" + rechargeModel.ruby;
        rechargeName.text = rechargeModel.title;
        rechargeDesc.text = rechargeModel.desc;
        // Bonus rewards are shown only while this id is absent from the player's recharged list;
        // afterwards the reward area stays empty.
        if (GrowFun.Ins.growFullPlayer.growSimplePlayer.recharged_item_list.Contains(rechargeId))
        {
            rewardSubComponent.ClearRewards();
        }
        else
        {
            List<Drop> totalDrops = CommonDataUtil.ConvertRewardsToDropData(rechargeModel.send_rewards);
            rewardSubComponent.ShowRewards(totalDrops);
        }
    }
}
