/*
 * Task page with three tabs, held as ToggleHelper children of a toggle group, each listing pooled
 * TaskItem cells. DoOpen reads an optional openIndex option. InitUI then shows the matching tabs,
 * turns one on and goes through OnValueChanged to FreshPage. FreshPage updates the red dots and
 * lists that tab's tasks, with claimable ones first and claimed ones left out. Clicking a
 * claimable task syncs its reward together with the task's next step. Clicking an open task runs
 * its configured action. When a covering page closes, the red dots and the existing cells are
 * redrawn.
 */
using Com.Communication;
using Grow;
using System;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
public class TaskPage : UIPage
{
    public TaskItem itemPrefab;
    public GridLayoutGroup grid;

    public ToggleGroup tg;
   

    List<ToggleHelper> toggles;

    ToggleHelper currentToggle;

    private int openIndex;

    public UIItemPoolCtrl<TaskItem> poolCtrl = new UIItemPoolCtrl<TaskItem>();

    void Awake()
    {
        itemPrefab.gameObject.SetActive(false);
    }

    public override void DoLoad()
    {
        toggles = new List<ToggleHelper>();
        // Passing true includes inactive toggles, so tabs hidden by InitUI stay in the list and
        // keep their indices.
        tg.GetComponentsInChildren(true,toggles);
        for (int i = 0; i < toggles.Count; i++)
        {

            toggles[i].toggleCallBack = (ToggleHelper go, bool arg0) =>
            {
                OnValueChanged(go, arg0);
            };

        }
    }



    void FreshRed()
    {
        // Indices 0, 1 and 2 are the daily, main and third tab, the same order FreshPage's switch
        // uses.
        toggles[0].GetComponent<RedTipBtn>().redTip.SetActive(GrowFun.Ins.tipData.dayTaskTip);
        toggles[1].GetComponent<RedTipBtn>().redTip.SetActive(GrowFun.Ins.tipData.mainTaskTip);
        toggles[2].GetComponent<RedTipBtn>().redTip.SetActive(GrowFun.Ins.tipData.menPaiTaskTip);
    }
    void FreshPage()
    {
        FreshRed();
        // The tab is identified by its position in toggles. An index outside 0 to 2, such as -1
        // when currentToggle is not in the list, shows nothing.
        switch (toggles.IndexOf(currentToggle))
        {
            case 0:
                var dayliDict = DictDataManager.Instance.dictRewardTask.dayTaskDict;
                ShowTask(dayliDict);
                break;
            case 1:
                var mainDict = DictDataManager.Instance.dictRewardTask.mainTaskDict;
                ShowTask(mainDict);
                break;
            case 2:
                var menpaiDict = DictDataManager.Instance.dictRewardTask.menpaiTaskDict;
                ShowTask(menpaiDict);
                break;
            default:
                break;
        }
    }


    void OnValueChanged(ToggleHelper th, bool isOn)
    {
        if (isOn )
        {
            MILARELDebug.LogWarning("index:" + th.name + " ison:" + isOn);
            currentToggle = th;
            FreshPage();
        }
    }
    void InitUI()
    {
        // Opening on tab 0 or 1 shows both of the first two tabs and turns the other one off. Any
        // other index shows only that tab; for example, openIndex 2 hides tabs 0 and 1.
        if (openIndex == 0 || openIndex == 1)
        {
            for (int i = 0; i < toggles.Count; i++)
            {
                if (openIndex != i)
                {
                    toggles[i].SetOff();
                }
                if (i > 1)
                {
                    toggles[i].gameObject.SetActive(false);
                }
                else
                {
                    toggles[i].gameObject.SetActive(true);

                }
            }

        }
        else
        {
            for (int i = 0; i < toggles.Count; i++)
            {
                if (openIndex != i)
                {
                    toggles[i].gameObject.SetActive(false);
                } else
                {
                    toggles[i].gameObject.SetActive(true);
                }
            }
            
        }



        toggles[openIndex].SetOn();
        currentToggle = toggles[openIndex];
        // Calling OnValueChanged directly draws the list on every open without depending on the
        // toggle callback firing.
        OnValueChanged(toggles[openIndex], true);
    }

    protected override void DoOpen()
    {
        var tmpStrOpenIndex = GetOptionValue("openIndex");
        if (string.IsNullOrEmpty(tmpStrOpenIndex))
        {
            // A missing or empty option opens the daily tab.
            openIndex = 0;
        }
        else
        {
            openIndex = int.Parse(tmpStrOpenIndex);
        }
        InitUI();
    }

    protected override void DoClose()
    {
        poolCtrl.Hide();
    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
       // Redraws the cells already in use in place; nothing is re-sorted or rebuilt.
       FreshTaskState();
    }

    void ShowTask(Dictionary<string, List<DictRewardTask.Model>> dayliDict)
    {
      var gts = new List<GrowTask>();
        foreach (var kv in dayliDict)
        {
            // The first model's group finds the player's task for this entry. Entries with no task
            // are skipped.
            var group = kv.Value[0].group;
            var growTask = GrowFun.Ins.growFullPlayer.GetGrowTask(group);
            if (growTask != null)
            {
                if (growTask.GetRealState() == (int)TaskState.ke_hu_qu_yi_wan_cheng)
                {
                    continue;
                }
                //把可收取的排到最前面
                else if (growTask.GetRealState() == (int)TaskState.wan_cheng_ke_hu_qu)
                {
                    // Inserting at 0 puts claimable tasks ahead of the others, in reverse
                    // dictionary order among themselves.
                    gts.Insert(0, growTask);
                }
                else
                {
                    gts.Add(growTask);
                }
            }
        }

        CreateItems(gts);
    }

    void CreateItems(List<GrowTask> gts)
    {
        poolCtrl.Hide();
        foreach (var kv in gts)
        {

            var key = kv.key;

            var growTask = GrowFun.Ins.GetGrowTask(key);
            if (kv.GetRealState() == (int)TaskState.ke_hu_qu_yi_wan_cheng)
            {
                continue;
            }

            var item = poolCtrl.GetTaskItem(grid, itemPrefab);
            item.Show();

            item.Init(key, OnClickItem);
        }

        var rtor = grid.GetComponent<RectTransform>();
        // Grid height is poolCtrl.index times (cell height + spacing). For example, 4 rows of 100
        // with 10 spacing give 440.
        rtor.sizeDelta = new Vector2(rtor.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * poolCtrl.index);
    }



    private void FreshTaskState()
    {
        FreshRed();
        foreach ( var item in poolCtrl.items)
        {
            item.FreshTaskState();
        }
    }

    void OnClickItem(TaskItem item)
    {
        MILARELDebug.LogWarning("click:" + item.growTask.instTask.id + " taskId:" + item.growTask.modelData.id);
        if (item.growTask.GetRealState() == (int)TaskState.wan_cheng_ke_hu_qu)
        {
            var updateData = CommonDataUtil.ConvertRewardsToUpdateData(item.growTask.modelData.rewards);
            var instData = updateData.ToNetData();
            var taskKey = item.growTask.key;

            // The task record is deep-cloned, so the new order and state go out in the sync
            // without changing the local GrowTask first.
            var t = ProtoBuf.Serializer.DeepClone(item.growTask.instTask);
            //刷新任务，如果可以
            if (DictDataManager.Instance.dictRewardTask.TaskDict[taskKey].Count > item.growTask.modelData.order)
            {
                t.taskOrder = item.growTask.modelData.order;
                t.state = (int)TaskState.cun_zai;
            }
            else 
            {
                t.state = (int)TaskState.ke_hu_qu_yi_wan_cheng;
            }
            instData.updateInstTasks.Add(t);

            GrowNet.PushSyncInstData(instData, GrowNet.CSMessageType.get_task_reward, (bool obj) =>
            {
                if (obj == true)
                {
                    // The reward popup starts from the clicked cell's position and is shown only
                    // after the server accepts.
                    UIBoxManager.Instance.ShowRewardPage( item.transform.position,updateData.ToDropData());
                    FreshTaskState();
                }
            }, true);
        }else if(item.growTask.GetRealState() == (int)TaskState.cun_zai)
        {
            // A task that is still open runs the action configured for its model id instead of
            // claiming.
            UILogicTool.DoTaskAction(item.growTask.modelData.id);
        }
    }
 
}
