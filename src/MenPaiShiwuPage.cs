/*
 * Lists every menpai shiwu entry from the dictionary and lets the player start one, or switch to
 * another, after a confirm box. A static cacheLog collects the messages across opens and is pushed
 * through CommonDataUtil.PushMenPaiShiwuLog on open and after each start or switch. FreshUI
 * rebuilds all rows, so a redraw after a sync also updates which row hides its boxArea.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Com.Communication;
using Grow;
///宗门事务堂
public class MenPaiShiwuPage : UIPage
{
    public GridLayoutGroup grid;
    public MenPaiShiwuItem diweiTaskItemPrefab;
    private UIItemPoolCtrl<MenPaiShiwuItem> pool = new UIItemPoolCtrl<MenPaiShiwuItem>();
    public override void DoLoad()
    {
        diweiTaskItemPrefab.gameObject.SetActive(false);
    }

    protected override void DoOpen()
    {
        // The greeting is added only when the static log is first created; later opens reuse the
        // accumulated text.
        if (cacheLog == null)
        {
            cacheLog = new StringBuilder();
            cacheLog.AppendLine("你来到宗门事物堂，是否要为宗门做出贡献？");
        }
        CommonDataUtil.PushMenPaiShiwuLog(cacheLog);
        FreshUI();
    }

    private void ClearUI()
    {
        pool.Hide();
    }

    private void FreshUI()
    {
        ClearUI();
        var shiwuList = DictDataManager.Instance.dictMenpaiMenpaiShiwu.getList();
        foreach (var diweiTaskModel in shiwuList)
        {
            var diweiItem = pool.GetTaskItem(grid, diweiTaskItemPrefab);
            diweiItem.Init(diweiTaskModel.id, OnClick);
        }
        grid.SetGridAdaption(DictDataManager.Instance.dictMenpaiMenpaiShiwu.getList().Count, false);
    }

    public static StringBuilder cacheLog;
    private void OnClick(string shiwuId)
    {
        DictMenpaiMenpaiShiwu.Model shiwuModel = DictDataManager.Instance.dictMenpaiMenpaiShiwu.GetModel(shiwuId);
        UIBoxManager.Instance.CreatYesAndNoBox("是否前往" + shiwuModel.name, delegate (bool bo) {
            if (bo)
            {
                var preShiwuId = GrowFun.Ins.growFullPlayer.growMenPai.menpai_shiwu_id;
                // With no running shiwu, the id and the current xiuzhenDays as start time go out
                // in one sync. Otherwise the switch goes through NetMenpaiUtil.FreshShiwuId.
                if (string.IsNullOrEmpty(preShiwuId))
                {
                    CSSyncInstData csdata = new CSSyncInstData();
                    GrowNet.SetPlayerStringPropVal(csdata, "menpai_shiwu_id", shiwuId);
                    GrowNet.SetPlayerLongPropVal(csdata, "menpai_shiwu_start_time", GrowFun.Ins.growFullPlayer.growSimplePlayer.xiuzhenDays);
                    GrowNet.PushSyncInstData(csdata, GrowNet.CSMessageType.Menpai_menpaishiwu_do, delegate (bool obj)
                    {
                        if (obj)
                        {
                            cacheLog.AppendLine(shiwuModel.word);
                            CommonDataUtil.PushMenPaiShiwuLog(shiwuModel.word);

                            Debug.LogError("开始干事情:" + shiwuModel.word);
                            FreshUI();
                        }
                    }, true);
                }
                else
                {
                    FreshShiwuId(shiwuId);
                }
            }
        });
    }

    void FreshShiwuId(string new_shiwu_id)
    {
     var updateData=   NetMenpaiUtil.FreshShiwuId(new_shiwu_id, delegate (string obj)
       {
            FreshUI();
           DictMenpaiMenpaiShiwu.Model shiwuModel = DictDataManager.Instance.dictMenpaiMenpaiShiwu.GetModel(new_shiwu_id);
           cacheLog.AppendLine(shiwuModel.word);
           CommonDataUtil.PushMenPaiShiwuLog(shiwuModel.word);

           Debug.LogError("开始干事情:" + shiwuModel.word);
       }
      );

        // The update returned by FreshShiwuId is shown, appended to cacheLog and pushed here,
        // separately from the callback's own log line.
        var updateSB = updateData.ToDropSB();
        UIBoxManager.Instance.CreateMulityPopMessage(updateSB);
        cacheLog.Append(updateSB.ToString());
        CommonDataUtil.PushMenPaiShiwuLog(updateSB);
    }
}
