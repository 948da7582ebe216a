/*
 * One row of the PVP reward list: Init replaces the shown rewards with drops converted from the
 * reward strings and labels the rank range they apply to.
 */
using System.Collections.Generic;
using UnityEngine;
using MILAREL;
using Battle.Logic;
using DG.Tweening;
using UnityEngine.UI;

public class PvpRewardItem : UIItemPool
{
    public RewardSubComponent rewardSubComponent;

    public Text rank;

    public PvpRewardItem()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(List<string> rewards,int minRank,int maxRank)
    {
        rewardSubComponent.ClearRewards();
        List<Drop> drops = CommonDataUtil.ConvertRewardsToDropData(rewards);
        rewardSubComponent.ShowRewards(drops);
        // Equal bounds show a single rank such as 1; otherwise the label shows a range such as
        // 4——10.
        if (minRank == maxRank)
        {
            rank.text = "排名:" + minRank;
        }
        else
        {
            rank.text = "排名:" + minRank + "——" + maxRank;
        }
    }

    public void Clear()
    {
        rewardSubComponent.ClearRewards();
    }
}
