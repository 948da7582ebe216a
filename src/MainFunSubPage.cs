/*
 * Runs the main function menu. DoLoad wires each button to open its page, gates the recruit button
 * on a zone config, subscribes to tip notifications that toggle four red tips, and prints an era
 * year worked out from server time. Moving in starts background music and closing stops it. Each
 * resume pulls fresh network data at most once per spaceRequestTimer seconds.
 */
using System;
using MILAREL.UI;
using DG.Tweening;
using Grow;
using UnityEngine;
using UnityEngine.UI;

public class MainFunSubPage : UISubPage 
{
    public RedTipBtn tianyuanCopyBtn;
    public RedTipBtn pataDiffBtn;
    public RedTipBtn zhuxianBtn;
    public RedTipBtn zhaomuBtn;
    public RedTipBtn costEquipBtn;
    public RedTipBtn signBtn;
    public RedTipBtn mailBtn;
    public RedTipBtn shilianBtn;
    public RedTipBtn heroCollectionBtn;
    public RedTipBtn girlCollectionBtn;
    public RedTipBtn menpaiBtn;
    public RedTipBtn qiyuBtn;
    public RedTipBtn pvpBtn;
    public RedTipBtn shopBtn;
    
    public Text xiuZhenTime;
    
    /// <summary>
    /// Runner time of the last pull triggered by a resume, which DoResume compares against
    /// spaceRequestTimer.
    /// </summary>
    public float lastRequestTimer;
    /// <summary>
    /// The minimum number of runner seconds between two pulls triggered by a resume.
    /// </summary>
    public const float spaceRequestTimer = 20f;

    protected override void DoLoad()
    {
        // Red tips start hidden. The tips of qiyuBtn and pvpBtn are not reset here.
        tianyuanCopyBtn.redTip.SetActive(false);
        pataDiffBtn.redTip.SetActive(false);
        zhuxianBtn.redTip.SetActive(false);
        zhaomuBtn.redTip.SetActive(false);
        costEquipBtn.redTip.SetActive(false);
        signBtn.redTip.SetActive(false);
        mailBtn.redTip.SetActive(false);
        shilianBtn.redTip.SetActive(false);
        heroCollectionBtn.redTip.SetActive(false);
        girlCollectionBtn.redTip.SetActive(false);
        menpaiBtn.redTip.SetActive(false);
        shopBtn.redTip.SetActive(false);
       
        UGUIEventListener.Get(zhuxianBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("TaskPage", string.Empty, zhuxianBtn.transform.position);
        };
        UGUIEventListener.Get(tianyuanCopyBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("ChapterTianYuanPage", string.Empty, tianyuanCopyBtn.transform.position);
        };
        UGUIEventListener.Get(pataDiffBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("ChapterPataDiffPage", string.Empty, pataDiffBtn.transform.position);
        };
        
        
        // The recruit button is hidden unless open_zhaomu exists and its info is exactly "open".
        if (!GrowFun.Ins.zoneConfigs.ContainsKey("open_zhaomu"))
        {
            zhaomuBtn.gameObject.SetActive(false);
        }
        else
        {
            // This branch runs only when the key exists, so the indexer finds it.
            var info = GrowFun.Ins.zoneConfigs["open_zhaomu"].instConfig.info;
            if (info != "open")
            {
                zhaomuBtn.gameObject.SetActive(false);
            }
        }
        
        
        // The click handler repeats the check, so a click shows a message instead of opening the
        // page whenever the config is missing or not "open".
        UGUIEventListener.Get(zhaomuBtn.gameObject).onClick = (go) =>
        {
            if (!GrowFun.Ins.zoneConfigs.ContainsKey("open_zhaomu"))
            {
                UIBoxManager.Instance.CreatePopMessage("暂未开放招募功能,详情请即使查询官方公告!");
                return;
            }
            var info = GrowFun.Ins.zoneConfigs["open_zhaomu"].instConfig.info;
            if (info == "open")
            {
                UIPageManager.Instance.OpenPage("ZhaoMuPage", string.Empty, zhaomuBtn.transform.position);
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage("暂未开放招募功能,详情请即使查询官方公告!");
            }
        };
        UGUIEventListener.Get(costEquipBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("CostItemPage", "openType=hero", costEquipBtn.transform.position);
        };
        UGUIEventListener.Get(signBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("SignPage", string.Empty, signBtn.transform.position);
        };
        UGUIEventListener.Get(mailBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("MailPage", string.Empty, mailBtn.transform.position);
        };
        UGUIEventListener.Get(shilianBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("ChapterLayerPage", string.Empty, shilianBtn.transform.position);
        };
        UGUIEventListener.Get(heroCollectionBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("ChapterHeroCollectionPage", string.Empty, heroCollectionBtn.transform.position);
        };
        UGUIEventListener.Get(shopBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("ShopPage", string.Empty, shopBtn.transform.position);
        };
        
        UGUIEventListener.Get(girlCollectionBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("ChapterGirlCollectionPage", string.Empty, girlCollectionBtn.transform.position);
        };
        UGUIEventListener.Get(menpaiBtn.gameObject).onClick = (go) =>
        {
            // A positive menpaiId opens MenPaiPage, and zero or less opens MenPaiJiYuanPage.
            if (GrowFun.Ins.growFullPlayer.growMenPai.menpaiId > 0)
            {
                UIPageManager.Instance.OpenPage("MenPaiPage", string.Empty, menpaiBtn.transform.position);
            }
            else
            {
                UIPageManager.Instance.OpenPage("MenPaiJiYuanPage", string.Empty, menpaiBtn.transform.position);
            }
        };
        UGUIEventListener.Get(qiyuBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("PlaySimpleGamePage", string.Empty, qiyuBtn.transform.position);
        };
        UGUIEventListener.Get(pvpBtn.gameObject).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("PvpPage", string.Empty, pvpBtn.transform.position);
        };
         
        // Each notification re-reads four flags from tipData and copies them onto the mail, sign,
        // task and menpai red tips. No other tips are touched here.
        NotificationCenter.Default.AddObserver(this, new Selector((notification) =>
        {
             
            if (GrowFun.Ins.tipData.mailTip)
            {
                mailBtn.redTip.SetActive(true);
            }
            else
            {
                mailBtn.redTip.SetActive(false);
            }
            if (GrowFun.Ins.tipData.signTip)
            {
                signBtn.redTip.SetActive(true);
            }
            else
            {
                signBtn.redTip.SetActive(false);
            }
            if (GrowFun.Ins.tipData.taskTip)
            {
                zhuxianBtn.redTip.SetActive(true);
            }
            else
            {
                zhuxianBtn.redTip.SetActive(false);
            }
           
            if (GrowFun.Ins.tipData.menpaiTip)
            {
                menpaiBtn.redTip.SetActive(true);
            }
            else
            {
                menpaiBtn.redTip.SetActive(false);
            }
            
           
        }), 999);

        // The base defaults to year 1, January 1, when the config is missing or has fewer than
        // three pieces.
        DateTime dtMin = new DateTime(1,1,1); 
        if (GrowFun.Ins.zoneConfigs.ContainsKey("game_start_time"))
        {
            var start_time = GrowFun.Ins.zoneConfigs["game_start_time"].instConfig.info;
            // Expects three '#'-separated numbers in year, month, day order, and empty pieces are
            // dropped. int.Parse throws on a non-numeric piece, and the DateTime constructor
            // throws on an impossible date.
            var es = CommonUtil.GetSplitString(start_time, '#', StringSplitOptions.RemoveEmptyEntries);
            if (es.Length >= 3)
            {
                // Only the first three pieces are read, and any extra ones are ignored.
                var year = int.Parse(es[0]);
                var month = int.Parse(es[1]);
                var day = int.Parse(es[2]);
                dtMin = new DateTime(year, month, day);
            }
        }
        // Server time, not the device clock, is measured against the base date.
        var timeNow = ServerTimerTool.CurrentTime;
       
        // 游戏真实时间
        var timeSpan = timeNow - dtMin;
        
        // Elapsed days are multiplied by 8082 and then divided by 365 with integer division: 10
        // days give 80820, shown as 221 years.
        long timeCount =(long) ((float)timeSpan.TotalDays * 8082f); 
        var years = timeCount / 365;
        xiuZhenTime.text = "修真纪元" + years + "年";
    }
    
  

    public override void DoMoveInScreen()
    {
        // Music starts each time the page moves in. DoClose stops it, and DoMoveOutScreen leaves
        // it playing.
        SoundManager.Instance.PlayBack("audio/back_game");
         
    }
    public override void DoMoveOutScreen()
    {
    }
    protected override void DoClose()
    {
        SoundManager.Instance.StopBack();
        
    }
    protected override void DoResume(UIPage coverPage)
    {
        // Throttles network pulls: with lastRequestTimer at 75 and runner time at 100, 25 > 20, so
        // it pulls and stores 100. Another resume at 110 then does nothing.
        if (StageMainManager.Instance.runnerFixedTimer - lastRequestTimer > spaceRequestTimer )
        {
            lastRequestTimer = StageMainManager.Instance.runnerFixedTimer;
            GrowNet.PullNetTick();
        }
    }

    
    
 
}
