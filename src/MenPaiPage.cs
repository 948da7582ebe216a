/*
 * Shows one menpai's details and the player's own standing, and routes each button to a shop,
 * task, battle, reward, story or join/leave flow. OpenFresh picks the model from the menpaiId
 * option or from the player's current menpai, and sets selfMenpai, which most handlers check
 * first. Joining runs a chain of checks before pushing a sync message. Leaving steps through the
 * exitDetails confirm boxes, tracked by index, before its sync. FreshUI redraws the text and red
 * tips, and runs again after syncs and when a covering page is removed.
 */
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using Com.Communication;
using Grow;

public class MenPaiPage : UIPage
{

    public RedTipBtn menpaigongfaShop;
    public RedTipBtn menpaibaokuShop;
    public RedTipBtn menpaidiwei;
    public RedTipBtn menpairenwu;
    public RedTipBtn menpailianqige;
    public RedTipBtn menpaijingdiBtn;
    public RedTipBtn zongmenfuliBtn;
    public RedTipBtn zongmenstoryBtn;

    public RedTipBtn menneiqiecuoBtn;
    public RedTipBtn menpaizhengbaBtn;
    public RedTipBtn menpaijiyuanBtn;

    public RedTipBtn exitBtn;

    public Text enterORexit;
    public Text menpainame;
    public Text zhangmen;
    public Text zushi;
    public Text zhenpaifabao;
    public Text zhenpaibaodian;
    public Text menpaijingdi;
    public Text menpaijianjie;

    public Text wodezhiwei;
    public Text wodeweiwang;
    public Text wodegongxian;
     
    /// <summary>
    /// The menpai being viewed, which may not be the player's own; selfMenpai records whether the
    /// two match.
    /// </summary>
    private DictMenpaiMenpaiData.Model modelData;
    private bool selfMenpai;

 

    public override void DoLoad()
    {
        // Every handler is wired once at load and reads selfMenpai and modelData at click time, so
        // it follows whatever OpenFresh set last.
        UGUIEventListener.Get(menpaigongfaShop.gameObject).onClick = delegate (GameObject go)
        {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            UIPageManager.Instance.OpenPage("ShopPage", "shopType=6", menpaigongfaShop.transform.position);
        };
        UGUIEventListener.Get(menpaibaokuShop.gameObject).onClick = delegate (GameObject go)
        {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            UIPageManager.Instance.OpenPage("ShopPage", "shopType=7", menpaibaokuShop.transform.position);
        };
        UGUIEventListener.Get(menpaidiwei.gameObject).onClick = delegate (GameObject go)
        {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            UIPageManager.Instance.OpenPage("MenPaiDiweiPage", string.Empty, menpaidiwei.transform.position);
        };
        UGUIEventListener.Get(menpairenwu.gameObject).onClick = delegate (GameObject go)
        {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            UIPageManager.Instance.OpenPage("TaskPage", "openIndex=2", menpairenwu.transform.position);
        };
        UGUIEventListener.Get(menpailianqige.gameObject).onClick = delegate (GameObject go)
        {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            // Entry also needs menpai_diwei of at least GrowFun.menpaiCangBaoGeDiweiLev; the diwei
            // model at that level supplies the name shown in the message.
            if (GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei < GrowFun.menpaiCangBaoGeDiweiLev)
            {
                var dm = DictDataManager.Instance.dictMenpaiMenpaiDiweiData.GetModel(GrowFun.menpaiCangBaoGeDiweiLev);
                UIBoxManager.Instance.CreatePopMessage("门派地位达到" + dm.name + "才能进入藏宝阁");
                return;
            }
        };
        UGUIEventListener.Get(menpaijingdiBtn.gameObject).onClick = delegate (GameObject go) {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            // The copy to challenge is the player's stored menpaiCopyId, and its chapter's
            // level_limit gates the attempt: a limit of 30 blocks a level-29 player.
            var copyId = GrowFun.Ins.growFullPlayer.growMenPai.menpaiCopyId;
            var copyModel = DictDataManager.Instance.dictChapterCopy.GetModel(copyId);
            var chapterModel = DictDataManager.Instance.dictChapterChapter.GetModel(copyModel.chapter_id);
            if (chapterModel.level_limit > GrowFun.Ins.growFullPlayer.growSimplePlayer.playerLev)
            {
                UIBoxManager.Instance.CreatePopMessage(chapterModel.level_limit + "级才能挑战宗门禁地");
                return;
            }
            // This runs before the confirm box, so the box only appears when the manager allows a
            // forced battle; otherwise the handler returns without a message of its own.
            if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(GrowFun.Ins.growFullPlayer.growMenPai.menpaiCopyId))
            {
                return;
            }
            UIBoxManager.Instance.CreatYesAndNoBox("确定挑战宗门禁地？", delegate (bool bo) {
                if (bo)
                {
                    // The copy id is read again inside the callback, so the value current at
                    // confirmation is the one used.
                    StageMainManager.Instance.mijingManager.ForceBattleCopyID(GrowFun.Ins.growFullPlayer.growMenPai.menpaiCopyId);
                    StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
                }
            });
        };
        UGUIEventListener.Get(zongmenfuliBtn.gameObject).onClick = delegate (GameObject go) {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            // A nonzero daily count on the zongmenfuli_count prop blocks a second claim that day;
            // the claim adds 1 to that prop in the same update.
            var r = GrowFun.Ins.growFullPlayer.instPlayerProps["zongmenfuli_count"];
            var rd = r.instPlayerProp;
            if (rd.dayliCount > 0)
            {
                UIBoxManager.Instance.CreatePopMessage("今日已领取过宗门福利！");
                return;
            }
            var mengshili_dm = GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei_model;

            // The rewards come from the player's own diwei model, so the payout follows the
            // player's rank.
            var updateData = CommonDataUtil.ConvertRewardsToUpdateData(mengshili_dm.fuli_rewards);
            updateData.AddPlayerPropCount("zongmenfuli_count", 1);

            var netData = updateData.ToNetData();

            // The refresh and the reward popup run only when the server reports success; on
            // failure the callback does nothing.
            GrowNet.PushSyncInstData(netData, GrowNet.CSMessageType.Menpai_dongmenfuli_lingqu, delegate (bool obj)
            {
                if(obj)
                {
                    FreshUI();
                    var dropData = updateData.ToDropData();
                    UIBoxManager.Instance.ShowRewardPage(zongmenfuliBtn.transform.position, dropData);
                }
            }, true);
        };
        UGUIEventListener.Get(zongmenstoryBtn.gameObject).onClick = delegate (GameObject go) {
            // The story path is menpai_log/ plus modelData.log, and the menpai name is passed as
            // titleName; neither needs selfMenpai.
            var file_path = "menpai_log/" + modelData.log;

            UIPageManager.Instance.OpenPage("MenPaiStoryPage", "filePath=" + file_path + "&titleName=" + modelData.name, zongmenstoryBtn.transform.position);
        };
        // One button toggles between joining and leaving on selfMenpai; OpenFresh sets its label
        // to match.
        UGUIEventListener.Get(exitBtn.gameObject).onClick = delegate (GameObject go) {
            if (!selfMenpai)
            {
                CheckEnterMenpai();
            }
            else
            {
                CheckExitMenpai();
            }
        };

        UGUIEventListener.Get(menneiqiecuoBtn.gameObject).onClick = delegate (GameObject go)
        {
        };
        UGUIEventListener.Get(menpaizhengbaBtn.gameObject).onClick = delegate (GameObject go)
        {
            if (!selfMenpai)
            {
                UIBoxManager.Instance.CreatePopMessage("暂未加入该门派，无法前往！");
                return;
            }
            UIPageManager.Instance.OpenPage("MenPaiZhangMenBossPage", string.Empty);

        };
        // This button has no selfMenpai check, so it opens the same jiyuan list from any viewed
        // menpai.
        UGUIEventListener.Get(menpaijiyuanBtn.gameObject).onClick = delegate (GameObject go) {
            UIPageManager.Instance.OpenPage("MenPaiJiYuanPage", string.Empty);
        };
    }



    protected override void DoOpen()
    {
        OpenFresh();
    }

    /// <summary>
    /// A reopen reruns the full refresh, so a new menpaiId option or a changed membership is picked
    /// up.
    /// </summary>
    protected override void DoReopen()
    {
        OpenFresh();
    }

    private void OpenFresh()
    {
        // An empty or missing option means the player's own menpai. MenPaiJiYuanPage passes an id,
        // and the join flow reopens this page without one.
        var menpaiId = GetOptionValue("menpaiId");

        if (string.IsNullOrEmpty(menpaiId))
        {
            modelData = GrowFun.Ins.growFullPlayer.growMenPai.menpaiData;
        }
        else
        {
            var id = int.Parse(menpaiId);
            modelData = DictDataManager.Instance.dictMenpaiMenpaiData.GetModel(id);
        }
        selfMenpai = GrowFun.Ins.growFullPlayer.growMenPai.menpaiId == modelData.id;

        if (selfMenpai)
        {
            enterORexit.text = "叛出师门";
        }
        else
        {
            enterORexit.text = "加入门派";
        }

        FreshUI();

        // While a shiwu runs, the days since menpai_shiwu_start_time become a count of days times
        // num divided by 365, truncated. With num 3, 200 days gives 600/365 = 1.64, which
        // truncates to 1 and triggers no refresh. 250 days gives 2.05, which truncates to 2 and
        // triggers one.
        string shiwu_id = GrowFun.Ins.growFullPlayer.growMenPai.menpai_shiwu_id;
        if (!string.IsNullOrEmpty(shiwu_id))
        {
            DictMenpaiMenpaiShiwu.Model shiwu_dm = DictDataManager.Instance.dictMenpaiMenpaiShiwu.GetModel(shiwu_id);
            long days = GrowFun.Ins.growFullPlayer.growSimplePlayer.xiuzhenDays - GrowFun.Ins.growFullPlayer.growSimplePlayer.GetLongPropValByPropEnum("menpai_shiwu_start_time");
            int count = (int)(days * shiwu_dm.num* 1.0f /365);
            if(count>1)
            {
                // The current id is passed back to NetMenpaiUtil.FreshShiwuId, and FreshUI runs in
                // its callback.
                FreshShiwuId(shiwu_id);

            }
        }
    }

    /// <summary>
    /// This runs when a page opened over this one is removed, so values changed there show on
    /// return.
    /// </summary>
    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        FreshUI();
    }

    /// <summary>
    /// The upper texts come from modelData, the viewed menpai. The post, weiwang, gongxian and red
    /// tips come from the player's growMenPai state and GrowFun tip data, even when another menpai
    /// is viewed.
    /// </summary>
    private void FreshUI()
    {
        menpainame.text = modelData.name;
        zhangmen.text = "掌门-" + modelData.zhangmen;
        zushi.text = "宗门祖师：" + modelData.zushi;
        zhenpaifabao.text = "镇派法宝：" + modelData.zhenpaifabao;
        zhenpaibaodian.text = "镇派宝典：" + modelData.zhenpaibaodian;
        var jindiM = DictDataManager.Instance.dictChapterCopy.GetModel(modelData.jindiId);
        menpaijingdi.text = "宗门禁地：" + jindiM.name;

        menpaijianjie.text = modelData.desc02;


        // A null menpai_diwei_model is shown as no post.
        if (GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei_model != null)
        {
            wodezhiwei.text = "门派职位：" + GrowFun.Ins.growFullPlayer.growMenPai.menpai_diwei_model.name;
        }
        else
        {
            wodezhiwei.text = "门派职位：无";
        }
        wodeweiwang.text = "门派威望：" + GrowFun.Ins.growFullPlayer.growMenPai.menpai_weiwang;
        wodegongxian.text = "门派贡献：" + GrowFun.Ins.growFullPlayer.growMenPai.menpai_gongxian;

        if (GrowFun.Ins.tipData.zongmenFuliTip)
        {
            zongmenfuliBtn.redTip.SetActive(true);
        }
        else
        {
            zongmenfuliBtn.redTip.SetActive(false);
        }

        if (GrowFun.Ins.tipData.menPaiTaskTip)
        {
            menpairenwu.redTip.SetActive(true);
        }
        else
        {
            menpairenwu.redTip.SetActive(false);
        }

    }


    /// <summary>
    /// Runs as the join confirm box's callback. The checks go in order: mingsheng, level, jiyuan,
    /// then join_conditions. The first failure shows its message and stops, so only one reason is
    /// ever reported.
    /// </summary>
    private void OnCheckEnterMenpai(bool ok)
    {
        if (!ok)
        {
            return;
        }
        DictMenpaiMenpaiData.Model converModel = modelData;

        //检查每个入门条件
        bool conform_mingsheng = false;
        // For type greater, mingsheng_val must be at least the value; for type lower, it must be
        // strictly below. With a value of 100, greater accepts 100 and lower rejects it. Any other
        // type, empty included, passes.
        if (converModel.mingshengType == "greater" && GrowFun.Ins.growFullPlayer.growSimplePlayer.mingsheng_val >= converModel.mingshengValue)
        {
            conform_mingsheng = true;
        }
        else if (converModel.mingshengType == "lower" && GrowFun.Ins.growFullPlayer.growSimplePlayer.mingsheng_val < converModel.mingshengValue)
        {
            conform_mingsheng = true;
        }
        else if (converModel.mingshengType != "greater" && converModel.mingshengType != "lower") { conform_mingsheng = true; }
        if (!conform_mingsheng)
        {
            // Only greater and lower can fail, so these are the only two texts built.
            string str_mingsheng = string.Empty;
            if (converModel.mingshengType == "greater")
            {
                str_mingsheng = "仙侠名声大于：" + converModel.mingshengValue + "点";
            }
            else if (converModel.mingshengType == "lower")
            {
                str_mingsheng = "仙侠名声小于：" + converModel.mingshengValue + "点";
            }
            UIBoxManager.Instance.CreatePopMessage("名声不符合门派要求，" + str_mingsheng);
            return;
        }

        bool conform_playerlevel = false;
        // addLevel is a minimum: a player exactly at addLevel passes.
        if (GrowFun.Ins.growFullPlayer.playerLev >= converModel.addLevel)
        {
            conform_playerlevel = true;
        }
        if (!conform_playerlevel)
        {
            UIBoxManager.Instance.CreatePopMessage("等级不够：需要达到" + converModel.addLevel + "级");
            return;
        }

        // Joining costs addjiyuanTimes of menpai_jiyuan_val. With 5 held and a cost of 3, the join
        // goes ahead and 2 is written back; with 2 held, it is refused.
        long preMenpai_jiyuan = GrowFun.Ins.GetLongPropValByPropEnum("menpai_jiyuan_val");
        if (converModel.addjiyuanTimes > preMenpai_jiyuan)
        {
            UIBoxManager.Instance.CreatePopMessage("机缘不足，暂时无法加入门派");
            return;
        }

        // Each join_conditions string becomes a condition object, and every one must pass; an
        // empty list passes.
        foreach (string condition in converModel.join_conditions)
        {
            var conditionObject = BaseCheckCondition.GetConditonObject(condition);
            if (!conditionObject.CheckCondition())
            {
                UIBoxManager.Instance.CreatePopMessage("条件不符，无法进入门派！");
                return;
            }
        }
        // The new menpai id and the reduced jiyuan value go out in one sync message.
        var csData = NetMenpaiUtil.ResetMenPaiData(converModel.id);
        GrowNet.SetPlayerLongPropVal(csData, "menpai_jiyuan_val", preMenpai_jiyuan - converModel.addjiyuanTimes);


        GrowNet.PushSyncInstData(csData, GrowNet.CSMessageType.Menpai_jiaru_menpai, delegate (bool obj)
        {
            if (obj)
            {
                // On success, the pages above the bottom close and MenPaiPage reopens with no id,
                // so OpenFresh falls back to the player's current menpai.
                UIPageManager.Instance.ClosePagesRetainBottom();

                UIPageManager.Instance.OpenPage("MenPaiPage", string.Empty);
            }
        }, true);
    }

    private void CheckEnterMenpai()
    {
        // The yes/no result goes to OnCheckEnterMenpai, which returns on no.
        UIBoxManager.Instance.CreatYesAndNoBox("是否加入门派：" + modelData.name + "?会自动判出当前门派，门派威望、贡献将会受损！！！", OnCheckEnterMenpai);
    }



    /// <summary>
    /// Counts the exitDetails boxes confirmed in the current leave attempt. It resets to 0 on any
    /// no, and again when the leave is sent.
    /// </summary>
    private int index = 0;
    private string[] exitDetails = new string[] { "你确定要叛出门派？你忘记师傅临终前的交代了吗？", "你曾言之凿凿要带领门派发扬光大，现在却要退出？", "好，这些都不管，那师傅的女儿呢？你能不管吗？就这样一走了之？", "一旦退出门派，门派威望、贡献将会受损，你确定要退出门派？" };

    /// <summary>
    /// CheckExitMenpai calls this first with true, and afterwards each box's answer calls it again.
    /// With four messages, four yes answers show them in turn; the fifth call sees index 4 and
    /// sends the leave.
    /// </summary>
    private void OnCheckExitMenpai(bool ok)
    {
        if (ok)
        {
            if (index >= exitDetails.Length)
            {
                index = 0;
                // The leave is sent as a reset to menpai id 0 under the Menpai_tuichu_menpai
                // message, and the page closes on success.
                var csData = NetMenpaiUtil.ResetMenPaiData(0);
                GrowNet.PushSyncInstData(csData, GrowNet.CSMessageType.Menpai_tuichu_menpai, delegate (bool obj)
                {
                    if (obj)
                    {
                        UIBoxManager.Instance.CreatePopMessage("你叛出了师门！");
                        Close();
                    }
                }, true);
                return;
            }

            UIBoxManager.Instance.CreatYesAndNoBox(exitDetails[index++], OnCheckExitMenpai);
        }
        else
        {
            index = 0;
        }
    }

    private void CheckExitMenpai()
    {
        OnCheckExitMenpai(true);
    }

    /// <summary>
    /// Sends the given shiwu id through NetMenpaiUtil.FreshShiwuId and redraws once its callback
    /// runs.
    /// </summary>
    void FreshShiwuId(string new_shiwu_id)
    {
        NetMenpaiUtil.FreshShiwuId(new_shiwu_id, delegate (string obj)
        {
            FreshUI();
        });
    }

}
