/*
 * List cell for one task that stores only the task key and resolves the live GrowTask through
 * GrowFun on every access. Init stores the key and the click handler, draws the cell and wires the
 * button to that handler. FreshTaskState sets the title and detail, and picks the button label and
 * colour from the task state: open, claimable, claimed or unknown. It then rebuilds the reward
 * icons from the task's reward list.
 */
using Grow;
using System;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;
public class TaskItem : UIItemPool
{
    public Text title;//标题.
    public Text detail;//细节内容.

    public RewardSubComponent rewardSubComponent;

    public GameObject btn;
    public Text btnText;

    private Action<TaskItem> onClick;

    private string taskKey;


    /// <summary>
    /// Looked up anew on each read, so the cell always shows the current state for its key.
    /// </summary>
    public GrowTask growTask
    {
        get
        {
            return GrowFun.Ins.GetGrowTask(taskKey);
        }
    }


    public void ClearRewards()
    {
        rewardSubComponent.ClearRewards();
    }

    public void Init(string taskKey, Action<TaskItem> onClickGet)
    {
        this.taskKey = taskKey;
        this.onClick = onClickGet;
        FreshTaskState();

        UGUIEventListener.Get(btn).onClick = (GameObject go) =>
        {
              if(onClick != null)
              {
                 onClick(this);
              }
        };

    }


    public void FreshTaskState()
    {
        detail.text = growTask.modelData.detail;
        title.text = growTask.modelData.title;
        if (growTask.GetRealState() == (int)TaskState.cun_zai)
        {
            btnText.text = "前往";
            btnText.color = Color.yellow;
        }
        else if(growTask.GetRealState() == (int)TaskState.wan_cheng_ke_hu_qu)
        {
            btnText.text = "领取";
            btnText.color = Color.red;
        }
        else if (growTask.GetRealState() == (int)TaskState.ke_hu_qu_yi_wan_cheng)
        {
            btnText.text = "已领取";
            btnText.color = Color.grey;
        }
        else
        {
            btnText.text = "状态错误";
            btnText.color = Color.grey;
        }

        // A pooled cell can be drawn again for another task, so its old reward icons are cleared
        // before new ones are shown.
        ClearRewards();
        var drops = CommonDataUtil.ConvertRewardsToDropData(growTask.modelData.rewards);
        rewardSubComponent.ShowRewards(drops);
    }
}
