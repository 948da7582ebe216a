/*
 * Shows the player's menpai diwei, their weiwang against its requirement, the next diwei, and the
 * tasks needed for promotion. Promotion checks, in order, that there is enough weiwang, that the
 * top level is not reached yet, and that every task is done. It then syncs the new diwei and the
 * weiwang cost, and redraws on success.
 */
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using Grow;
using Com.Communication;

public class MenPaiDiweiPage : UIPage  {
    public GridLayoutGroup grid;
    public MenPaiDiweiTaskItem diweiTaskItemPrefab;
    public Text diwei;
    public Text weiwang;
    public Text diweiDesc;
    public Text nextDiwei;
    public GameObject tishengDiwei;

    private UIItemPoolCtrl<MenPaiDiweiTaskItem> pool = new UIItemPoolCtrl<MenPaiDiweiTaskItem>();

    public override void DoLoad() {
        UGUIEventListener.Get(tishengDiwei).onClick = delegate (GameObject go) {
            DictMenpaiMenpaiDiweiData.Model curr = GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei_model;//当前地位
            // The cost is the current diwei's weiwang, not the next one's.
            if (GrowFun.Ins.growFullPlayer.growMenPai.menpai_weiwang < curr.weiwang) {
                UIBoxManager.Instance.CreatePopMessage("门派威望不够，无法提升");
            } else if(curr.lv >= DictDataManager.Instance.dictMenpaiMenpaiDiweiData.getList().Count) {
                UIBoxManager.Instance.CreatePopMessage("门派地位已达顶级，无法继续提升");
            }else {
                // Stops at the first unfinished task, so one message is shown however many tasks
                // are open.
                foreach (string s in curr.taskIDs) {
                    BaseCheckCondition bs = BaseCheckCondition.GetConditonObject(s);
                    if (!bs.CheckCondition()) {
                        UIBoxManager.Instance.CreatePopMessage("任务未完成");
                        return;
                    }
                }
                CSSyncInstData netData = new CSSyncInstData();
                // The diwei is written as an absolute value, current plus one, while weiwang is
                // reduced by the cost as a count change.
                GrowNet.SetPlayerLongPropVal(netData, PropNameEnum.menpai_diwei.ToString(), GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei + 1);
                GrowNet.AddPlayerPropCount(netData, PropNameEnum.menpai_weiwang.ToString(), -curr.weiwang);
                GrowNet.PushSyncInstData(netData, GrowNet.CSMessageType.Menpai_diwei_tisheng, delegate(bool obj) {
                    if (obj) {
                        UIBoxManager.Instance.CreatePopMessage("地位提升");
                        FreshUI();
                    }
                }, true);
            }
        };
        diweiTaskItemPrefab.gameObject.SetActive(false);
    }

    protected override void DoOpen() {
        FreshUI();
    }

    private void ClearUI() {
        pool.Hide();
    }

    /// <summary>
    /// Hides all pooled task rows before rebuilding them, so repeated refreshes do not pile up
    /// rows.
    /// </summary>
    private void FreshUI() {
        ClearUI();
        DictMenpaiMenpaiDiweiData.Model model = DictDataManager.Instance.dictMenpaiMenpaiDiweiData.GetModel((int)GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei);
        diwei.text = "你的地位：" + model.name;
        weiwang.text = "你的威望：" + GrowFun.Ins.growFullPlayer.growMenPai.menpai_weiwang + "/" + model.weiwang;
        diweiDesc.text = model.desc;
        // The next diwei text is left empty when no row exists for lv + 1, which is the top level.
        DictMenpaiMenpaiDiweiData.Model next = DictDataManager.Instance.dictMenpaiMenpaiDiweiData.GetModel(model.lv + 1);
        if (next != null) {
            nextDiwei.text = RichTextUtil.AddColor("下一地位：" + next.name,Color.red);
        } else {
            nextDiwei.text = "";
        }
        foreach (string i in model.taskIDs) {
            MenPaiDiweiTaskItem item = pool.GetTaskItem(grid, diweiTaskItemPrefab);
            item.Init(i, OnClick);
        }
        grid.SetGridAdaption(model.taskIDs.Count, false);
    }
    /// <summary>
    /// Passes a clicked task id to UILogicTool.DoTaskAction.
    /// </summary>
    void OnClick(string taskId) {
        UILogicTool.DoTaskAction(taskId);
    }
}
