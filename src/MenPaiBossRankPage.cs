/*
 * Shows the menpai boss damage ranking. Opening the page or pressing refresh pulls the rank data
 * from the server, and the callback rebuilds the list from GrowFun.Ins.menpaiBoss.rankData. The
 * reward button opens the rank reward page.
 */
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using Grow;
using Com.Communication;

public class MenPaiBossRankPage : UIPage {

    public GridLayoutGroup grid;
    public MenPaiBossRankItem itemPrefab;
    public Text playerRank;
    public GameObject refreshBtn;
    public GameObject rankBtn;
    public GameObject rewardBtn;

    public UIItemPoolCtrl<MenPaiBossRankItem> pool = new UIItemPoolCtrl<MenPaiBossRankItem>();

    void Awake() {
        itemPrefab.gameObject.SetActive(false);
        UGUIEventListener.Get(refreshBtn).onClick = OnFreshBtn;
        UGUIEventListener.Get(rewardBtn).onClick = OnRewardBtn;
    }

    protected override void DoOpen() {
        Debug.LogError("YYY");
        // Clears the player's rank text until the pulled data arrives.
        this.playerRank.text = string.Empty;
        NetMenpaiUtil.PullCurrentBossRankData(new System.Action(OnCallBack));
    }


    protected override void DoClose() {
        pool.Hide();
        base.DoClose();
    }

    void OnRewardBtn(GameObject go) {
        UIPageManager.Instance.OpenPage("MenPaiBossRewardPage", string.Empty);
    }

    void OnFreshBtn(GameObject go) {
        NetMenpaiUtil.PullCurrentBossRankData(new System.Action(OnCallBack));
    }

    void OnCallBack() {
        // Returns every pooled row first, so a refresh does not stack new rows on top of old ones.
        pool.Hide();
        for (int i = 0; i < GrowFun.Ins.menpaiBoss.rankData.Count; i++) {
            MenPaiBossRankItem taskItem = pool.GetTaskItem(grid, itemPrefab);
            // Passes i+1, so the first entry shows as rank 1.
            taskItem.Init(GrowFun.Ins.menpaiBoss.rankData[i],i+1);
        }
        grid.SetGridAdaption(pool.index, false);
        this.playerRank.text = "当前排名：" + GrowFun.Ins.menpaiBoss.currentRank;
    }


}
