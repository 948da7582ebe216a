/*
 * Shows one diwei task row: the task's text followed by a green done label or a red progress
 * count. A click on an unfinished task passes its id to the callback given in Init.
 */
using System;
using Grow;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MenPaiDiweiTaskItem : UIItemPool {
    public string taskId;
    public Text taskDesc;
    public GameObject boxArea;

    private Action<string> onClick;

    void Awake() {
        UGUIEventListener.Get(boxArea.gameObject).onClick = delegate(GameObject go) {
            if (onClick != null) {
                onClick(taskId);
            }
        };
        
    }


    public void Init(string taskId, Action<string> onClick) {
        this.onClick = onClick;
        this.taskId = taskId;
        DictRewardTask.Model dt = DictDataManager.Instance.dictRewardTask.GetModel(taskId);
        // The condition object supplies both the done check and the progress shown as
        // progressNum/obj_num.
        BaseCheckCondition cc = BaseCheckCondition.GetConditonObject(taskId);
        bool ok = cc.CheckCondition();
        string current = cc.progressNum + "/" + cc.modelData.obj_num;
        string ss = ok ? "(已完成)" : "(" + current + ")";
        if (ok) {
            ss = RichTextUtil.AddColor(ss, Color.green);
        } else {
            ss = RichTextUtil.AddColor(ss, Color.red);
        }
        taskDesc.text = dt.detail + ss;
        if (ok) {
            // Finished tasks hide the click area, so only unfinished ones can start the click
            // callback.
            boxArea.SetActive(false);
        } else {
            boxArea.SetActive(true);
        }
    }
}
