/*
 * Shows this month's sign-in rewards as pooled SignRewardItem cells and claims at most one reward
 * per day. Opening the page reads the server month and builds one cell per reward row. Both a cell
 * click and the sign button lead to OnClickItem. It goes on only when the player has not signed
 * today and the cell's index equals the month sign count. A successful sync marks the cell and
 * pops up the dropped items.
 */
using Com.Communication;
using Grow;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;

public class SignPage : UIPage
{
    public SignRewardItem itemPrefab;
    public GridLayoutGroup grid;

    public GameObject signBtn;
    public Text signCount;

    UIItemPoolCtrl<SignRewardItem> pool = new UIItemPoolCtrl<SignRewardItem>();
    public override void DoLoad()
    {
        itemPrefab.gameObject.SetActive(false);
        UGUIEventListener.Get(signBtn).onClick = (GameObject go) => {
            var playerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["sign_count"].instPlayerProp;
            // monthCount is also the index of the next unclaimed cell, so 3 signs means cell 3 is
            // next. Once it reaches the cell count, every cell has been claimed and the button
            // does nothing.
            if ((int)playerProp.monthCount >= pool.items.Count)
            {
                return;
            }
            OnClickItem(pool.items[(int)playerProp.monthCount]);
        };
    }

    protected override void DoOpen()
    {
        var now = ServerTimerTool.CurrentTime;
        InitUI(now.Month);
    }

    void InitUI(int month)
    {

        var sigs = DictDataManager.Instance.dictRewardSign.GetModels(month);
        for (int i = 0; i < sigs.Count; i++)
        {
            var dict = sigs[i];

            var item = pool.GetTaskItem(grid, itemPrefab);
            item.Init(i, dict.class_id, dict.prop_id, dict.obj_id, dict.obj_num);
            item.SetCallBack(OnClickItem, null, null);
        }
        var playerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["sign_count"].instPlayerProp;
        signCount.text = "本月已签到次数:" + playerProp.monthCount;
    }

    protected override void DoClose()
    {
        pool.Hide();
    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        MILARELDebug.LogWarning("DoOnCoverPageRemove");
    }

    public void OnClickItem(RewardItemComponent item)
    {
        MILARELDebug.LogWarning("OnClickItem");
        var sign = item as SignRewardItem;
        var playerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["sign_count"].instPlayerProp;
        if (playerProp.dayliCount > 0)
        {
            return;
        }
     
        // Only the next cell in order can be claimed; earlier cells are already flagged and later
        // ones must wait.
        if(sign.index != playerProp.monthCount)
        {
            return;
        }

        // The reward and the +1 to sign_count go into one UpdateData, so a single sync sends both.
        var updateData = new UpdateData();
        updateData.Add(sign.classId, sign.propId, sign.objId, sign.objNum);
        updateData.AddPlayerPropCount("sign_count", 1);
        var instData = updateData.ToNetData();
        GrowNet.PushSyncInstData(instData, GrowNet.CSMessageType.get_sign_reward, (bool obj) =>
        {
            if (obj == true)
            {
                // The flag is shown only after the server accepts the sync.
                sign.flag.SetActive(true);

                UIBoxManager.Instance.CreateMulityPopMessage(updateData.ToDropSB());
            }
        }, true);
    }

}
