/*
 * Lists every PVP reward tier from the reward dictionary as pooled PvpRewardItem rows and shows
 * the rank that PvpPage last stored in GrowFun. DoClose hides the rows.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using MILAREL.UI;
using DG.Tweening;
using Grow;

public class PvpRewardPage : UIPage
{
    public UIItemPoolCtrl<PvpRewardItem> pool = new UIItemPoolCtrl<PvpRewardItem>();

    public GridLayoutGroup grid;

    public PvpRewardItem itemPrefab;

    public Text rankNum;

    #region lift circle

    private void Awake()
    {
        // The template row stays hidden; the pool makes the visible copies.
        itemPrefab.gameObject.SetActive(false);
    }

    protected override void DoOpen()
    {
        base.DoOpen();
        List<DictRewardPvp.Model> models =  DictDataManager.Instance.dictRewardPvp.getList();
        foreach (var item in models)
        {
            PvpRewardItem taskItem = pool.GetTaskItem(grid, itemPrefab);
            taskItem.Init(item.rewards, item.minRank, item.maxRank);
        }
        rankNum.text = "当前排名:" + GrowFun.Ins.currentPvpRank;
        grid.SetGridAdaption( pool.index, false);
    }

    protected override void DoClose()
    {
        pool.Hide();
        base.DoClose();
    }
    #endregion
}
