/*
 * Shows the PVP ranking list and the player's own rank. Opening the page and the refresh button
 * both request rank data, and OnCallBack rebuilds the pooled player list from the reply. The rank
 * and reward buttons open other pages. The player's rank is stored in GrowFun, where PvpRewardPage
 * reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using MILAREL.UI;
using DG.Tweening;
using Grow;
using Com.Communication;

public class PvpPage : UIPage {
    /// <summary>
    /// 物品池
    /// </summary>
    public UIItemPoolCtrl<PvpPlayerItem> pool = new UIItemPoolCtrl<PvpPlayerItem>();

    /// <summary>
    /// 格子
    /// </summary>
    public GridLayoutGroup grid;

    /// <summary>
    /// 模板
    /// </summary>
    public PvpPlayerItem itemPrefab;

    /// <summary>
    /// 我的排名
    /// </summary>
    public Text playerRank;

    #region cpmponnent

    /// <summary>
    /// 刷新按钮
    /// </summary>
    public GameObject refreshBtn;

    /// <summary>
    /// 排行
    /// </summary>
    public GameObject rankBtn;

    public GameObject rewardBtn;


    #endregion
    #region life circle

    private void Awake()
    {
        itemPrefab.gameObject.SetActive(false);
        UGUIEventListener.Get(refreshBtn).onClick = OnFreshBtn;
        UGUIEventListener.Get(rankBtn).onClick = OnRankBtn;
        UGUIEventListener.Get(rewardBtn).onClick = OnRewardBtn;
    }

    protected override void DoOpen()
    {
        Debug.LogError("XXX");
        // The rank label is emptied so an old value is not shown while the request is pending.
        playerRank.text = string.Empty;
        NetPvpUtil.PullRankInfo(OnCallBack);
    }

    protected override void DoClose()
    {
        pool.Hide();
        base.DoClose();
    }

    private void OnRewardBtn(GameObject go)
    {
        UIPageManager.Instance.OpenPage("PvpRewardPage", string.Empty);
    }

    private void OnRankBtn(GameObject go)
    {
        UIPageManager.Instance.OpenPage("PlayerRankPage", "rankType=pvp_rank");
    }
    #endregion


    private void OnFreshBtn(GameObject go)
    {
        NetPvpUtil.PullRankInfo(OnCallBack);
    }

    private void OnCallBack(SCGetPvpRank scmsg)
    {
        // Each reply rebuilds the whole list, so earlier entries are hidden first.
        pool.Hide();
        for (int i = 0; i < scmsg.customInstplayers.Count; ++i)
        {
            PvpPlayerItem taskItem = pool.GetTaskItem(grid, itemPrefab);
            // customInstplayers and rankNums are read as parallel lists through the same index.
            taskItem.Init(scmsg.customInstplayers[i], scmsg.rankNums[i]);
        }
        grid.SetGridAdaption(pool.index, false);
        GrowFun.Ins.currentPvpRank = scmsg.playerRank;
        playerRank.text = "当前排名：" + scmsg.playerRank;
    }
}
