/*
 * Lists every menpai boss damage reward row, sorted so unclaimed rows come first and rows the
 * player has reached come next. Each row gets its reached and claimed state from the player's
 * damage percent and the claimed-id list.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;
using UnityEngine.UI;
using Grow;
using Com.Communication;

public class MenPaiBossDamageRewardPage : UIPage {

    public GridLayoutGroup grid;
    public MenPaiBossDamageRewardItem itemPrefab;
    public Text rankNum;
    public UIItemPoolCtrl<MenPaiBossDamageRewardItem> pool = new UIItemPoolCtrl<MenPaiBossDamageRewardItem>();

    void Awake() {
        itemPrefab.gameObject.SetActive(false);
    }

    protected override void DoOpen() {
        base.DoOpen();
        // Sorting a new list leaves the order of the dictionary's own list unchanged.
        List<DictMenpaibossDamageReward.Model> ls = new List<DictMenpaibossDamageReward.Model>();
        ls.AddRange(DictDataManager.Instance.dictMenpaibossDamageReward.getList());
        double percent = GrowFun.Ins.menpaiBoss.dmgPercent;
        List<int> rewards = GrowFun.Ins.menpaiBoss.damageRewardGetInfo;
        // y1 and y2 hold claimed status and x1 and x2 hold reached status. Unclaimed sorts before
        // claimed, then reached before unreached, then by id ascending. For example, with a
        // percent of 30 and no claims, a row needing 20 comes before a row needing 40.
        ls.Sort((x,y)=> {
            bool x1 = percent > x.dmgPercent;
            bool y1 = rewards.Contains(x.id);
            bool x2 = percent > y.dmgPercent;
            bool y2 = rewards.Contains(y.id);
            if (y1 != y2) {
                return y1.CompareTo(y2);
            }else if (x1 != x2) {
                return -x1.CompareTo(x2);
            } else {
                return x.id.CompareTo(y.id);
            }
        });
        foreach (DictMenpaibossDamageReward.Model m in ls) {
            MenPaiBossDamageRewardItem item = pool.GetTaskItem(grid, itemPrefab);
            // The comparison is strict, so a percent exactly equal to the threshold does not count
            // as reached.
            bool ok = percent > m.dmgPercent;
            bool y = rewards.Contains(m.id);
            item.Init(m, ok, y);
        }
        rankNum.text ="当前排名:"+ GrowFun.Ins.menpaiBoss.currentRank;
        // pool.index is the number of items taken from the pool, which here is one per row.
        grid.SetGridAdaption(pool.index, false);
    }

    protected override void DoClose() {
        pool.Hide();
        base.DoClose();
    }
}
