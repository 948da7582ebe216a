/*
 * Lists each menpai boss rank reward band with its rewards and its min and max rank, and shows the
 * player's current rank. The rows come from pooled PvpRewardItem objects, which are hidden again
 * on close.
 */
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using Grow;
using Com.Communication;

public class MenPaiBossRewardPage : UIPage {

    public GridLayoutGroup grid;
    public PvpRewardItem itemPrefab;
    public Text rankNum;
    public UIItemPoolCtrl<PvpRewardItem> pool = new UIItemPoolCtrl<PvpRewardItem>();

    void Awake() {
        itemPrefab.gameObject.SetActive(false);
    }

    protected override void DoOpen() {
        base.DoOpen();
        foreach (DictMenpaibossRankReward.Model m in DictDataManager.Instance.dictMenpaibossRankReward.getList()) {
            PvpRewardItem item = pool.GetTaskItem(grid, itemPrefab);
            // Each band is shown in the order the dictionary list returns it.
            item.Init(m.rewards,m.minRank,m.maxRank);
        }
        rankNum.text ="当前排名:"+ GrowFun.Ins.menpaiBoss.currentRank;
        grid.SetGridAdaption(pool.index, false);
    }

    protected override void DoClose() {
        pool.Hide();
        base.DoClose();
    }
}
