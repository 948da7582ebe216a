/*
 * Shows the sect boss panel. On open it pulls the current boss record from the server. With a
 * record it shows that boss's hp, name, picture and challenge count; without one it predicts the
 * next scheduled boss from dictionary data. The show methods set currentBoss, startTime and
 * endTime, and Update reads them every frame to toggle the battle and cooldown-reset buttons and
 * to count down the boss window. The battle, buy and reset actions each go through a confirmation
 * box and then a server call whose callback redraws the panel.
 */
using System;
using System.Collections.Generic;
using Com.Communication;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MenPaiZhangMenBossPage : UIPage
{
    public RedTipBtn rankBtn;
    public RedTipBtn damageRewardBtn;
    public RedTipBtn helpBtn;
    public RedTipBtn baokuBtn;
    public RawImage heroImage;
    public Text heroName;

    public Text timeDesc;
    public Slider hpSlider;
    public Text hp;
    public Text battleCoolDown;
    public Text remaindNum;

    public RedTipBtn battleBtn;
    public RedTipBtn resetCoolDownBtn;

    /// <summary>
    /// Dictionary entry of the boss being shown. It is null until a show method runs and again
    /// after DoClose, and while it is null Update does nothing.
    /// </summary>
    DictMenpaiboss.Model currentBoss;

    #region 运行时数据
    /// <summary>
    /// Absolute server times of the boss window, built from the day's midnight plus the model's
    /// minute offsets.
    /// </summary>
    public DateTime startTime;
    public DateTime endTime;
    #endregion

    public override void DoLoad()
    {
        UGUIEventListener.Get(rankBtn.gameObject).onClick = OnGetRank;
        UGUIEventListener.Get(damageRewardBtn.gameObject).onClick = OnDamageRewardGetRank;
        UGUIEventListener.Get(helpBtn.gameObject).onClick = OnHelpRank;
        UGUIEventListener.Get(baokuBtn.gameObject).onClick = OnBaokuRank;
        UGUIEventListener.Get(battleBtn.gameObject).onClick = OnBattle;
        UGUIEventListener.Get(resetCoolDownBtn.gameObject).onClick = OnResetCoolDownRank;
    }

    private void OnGetRank(GameObject go)
    {
        UIPageManager.Instance.OpenPage("MenPaiBossRankPage", string.Empty);
    }

    private void OnDamageRewardGetRank(GameObject go)
    {
        UIPageManager.Instance.OpenPage("MenPaiBossDamageRewardPage", string.Empty);
    }

    private void OnHelpRank(GameObject go)
    {
        UIPageManager.Instance.OpenPage("HelpPage", "title=menpaiboss_title&content=menpaiboss_content");
    }

    private void OnBaokuRank(GameObject go)
    {
        UIPageManager.Instance.OpenPage("ShopPage", "shopType=8");
    }

    /// <summary>
    /// The checks run in order: dead boss first, then spent challenges, then whether another copy
    /// is running. The limit is the chapter's max_cout plus buyCount. For example, with max_cout 3
    /// and one purchase, the buy prompt appears once battleNum reaches 4.
    /// </summary>
    private void OnBattle(GameObject go)
    {
        // 这个BOSS可以挑战几次
        DictChapterCopy.Model copyM = DictDataManager.Instance.dictChapterCopy.GetModel(currentBoss.copyId);
        DictChapterChapter.Model chapterM = DictDataManager.Instance.dictChapterChapter.GetModel(copyM.chapter_id);
        //检测BOSS活着
        if (!Grow.GrowFun.Ins.menpaiBoss.bossAlive)
        {
            UIBoxManager.Instance.CreatePopMessage("boss已经阵亡");
            return;
        }
        else if (Grow.GrowFun.Ins.menpaiBoss.battleNum >= chapterM.max_cout + Grow.GrowFun.Ins.menpaiBoss.buyCount)
        {
            UIBoxManager.Instance.CreatYesAndNoBox("挑战次数不足，是否花费灵石" + Grow.GrowFun.worldBossBuyCountRuby + "购买挑战次数", OnBuyCount);
            return;
        }
        else
        {
            // When the copy manager is idle the fight starts at once; otherwise the player must
            // confirm, and OnSureBattle then exits the running copy.
            if (StageMainManager.Instance.mijingManager.IsIdle())
            {
                OnSureBattle(true);
            }
            else
            {
                UIBoxManager.Instance.CreatYesAndNoBox("当前正在挑战其他秘境，是否中断？", OnSureBattle);
            }
        }
    }

    /// <summary>
    /// The purchase cap is currentVipModel's buy_menpai_boss_count. At or above it, the player is
    /// offered donation instead of the purchase request being sent.
    /// </summary>
    private void OnBuyCount(bool go)
    {
        if (go)
        {
            if (Grow.GrowFun.Ins.menpaiBoss.buyCount >= Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.buy_menpai_boss_count)
            {
                UIBoxManager.Instance.CreatYesAndNoBoxBuyRuby("捐献等级不够，无法继续购买，是否前往捐献?");
            }
            else
            {
                Grow.NetMenpaiUtil.BuyBattleNum(OnBuyCountDone);
            }
        }
    }

    private void OnBuyCountDone()
    {
        ShowCurrentBoss(Grow.GrowFun.Ins.menpaiBoss.bossRecordData);
    }

    /// <summary>
    /// Simulates the fight locally before telling the server. The request carries the boss's
    /// current hp percent, and the damage is the first defender's initHp minus its remaining hp,
    /// truncated to long. The server callback then opens the battle.
    /// </summary>
    private void OnSureBattle(bool bo)
    {
        if (bo)
        {
            StageMainManager.Instance.mijingManager.ExitAllCopy();
            RequestCopy data = new RequestCopy(currentBoss.copyId);
            // 通过BOSS血量控制，需要设置当前BOSS的血量
            data.enemyHpPercents[0] = Grow.GrowFun.Ins.menpaiBoss.bossHpPercent;

            Battle.Logic.BattleLogicExport battleData = StageMainManager.Instance.mijingManager.CreateBattleData(data);
            long damage = (long)(battleData.logic.defences[0].initHp - battleData.logic.defences[0].hp);
            Grow.NetMenpaiUtil.StartMenpaiBossBattle(damage, OnBattleResult);
        }
    }

    private void OnBattleResult()
    {
        // Sets the same boss hp percent on this returned request as OnSureBattle used for the
        // damage, then opens the battle page.
        RequestCopy data = StageMainManager.Instance.mijingManager.ForceBattleCopyID(currentBoss.copyId);
        // 通过BOSS血量控制，需要设置当前BOSS的血量
        data.enemyHpPercents[0] = Grow.GrowFun.Ins.menpaiBoss.bossHpPercent;
        StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
    }

    private void OnResetCoolDownRank(GameObject go)
    {
        UIBoxManager.Instance.CreatYesAndNoBox("是否花费" + Grow.GrowFun.menpaiBossResetCoolDownCostRuby + "灵石重置冷却时长？", OnSureReset);
    }

    private void OnSureReset(bool bo)
    {
        if (bo)
        {
            Grow.NetMenpaiUtil.ResetMenpaiBossCoolDown(OnResetDone);
        }
    }

    private void OnResetDone()
    {
        ShowCurrentBoss(Grow.GrowFun.Ins.menpaiBoss.bossRecordData);
    }

    /// <summary>
    /// Both action buttons stay hidden and the cooldown text stays blank until the pulled data
    /// arrives, because Update skips all work while currentBoss is null.
    /// </summary>
    protected override void DoOpen()
    {
        battleBtn.gameObject.SetActive(false);
        resetCoolDownBtn.gameObject.SetActive(false);
        battleCoolDown.text = string.Empty;

        Grow.NetMenpaiUtil.PullCurrentBossData(OnCallBack);
    }

    protected override void DoClose()
    {
        currentBoss = null;
    }

    private void OnCallBack()
    {
        //试着拉取当前BOSS数据
        if (Grow.GrowFun.Ins.menpaiBoss.bossRecordData != null)
        {
            //进入细节UI
            ShowCurrentBoss(Grow.GrowFun.Ins.menpaiBoss.bossRecordData);
        }
        else
        {
            //显示最近的
            ShowNextBoss();
        }
    }

    /// <summary>
    /// Update calls this once endTime has passed. ShowNextBoss picks a start later in the day or on
    /// the next day, so the countdown resumes on the following frame.
    /// </summary>
    private void ResetDictUI()
    {
        ShowNextBoss();
    }

    // 显示当前的BOSS
    private void ShowCurrentBoss(PBInstMenpaiBossRecord record)
    {
        // bossDictId leads through a chain of lookups: boss model, its copy, the copy's first
        // enemy id, that enemy, and finally the hero whose name and picture are shown.
        currentBoss = DictDataManager.Instance.dictMenpaiboss.GetModel(record.bossDictId);

        DictChapterCopy.Model copyM = DictDataManager.Instance.dictChapterCopy.GetModel(currentBoss.copyId);
        DictChapterEnemy.Model enemyM = DictDataManager.Instance.dictChapterEnemy.GetModel(copyM.enemy_id[0]);
        DictHeroHero.Model heroM = DictDataManager.Instance.dictHeroHero.GetModel(enemyM.hero_id);

        // 显示名字
        heroName.text = heroM.name;
        // 显示图片
        heroImage.texture = TextureManager.Instance.GetMainTex("HeroPic/" + heroM.resoure_name);
        // 显示血量
        hpSlider.value = (float)(record.remaindHp * 1.0 / record.totalHP);
        // The slider above is remaindHp divided by totalHP as a double. For example, 300 of 1200
        // gives 0.25.
        hp.text = record.remaindHp + "/" + record.totalHP;
        // 显示开始时间
        startTime = ServerTimerTool.CurrentTime.Date.AddMinutes(currentBoss.beginTime);
        // 显示结束时间
        endTime = ServerTimerTool.CurrentTime.Date.AddMinutes(currentBoss.endTime);

        // 剩余挑战次数
        DictChapterChapter.Model chapterM = DictDataManager.Instance.dictChapterChapter.GetModel(copyM.chapter_id);
        // The times above are today's server date plus beginTime and endTime minutes, so 600 gives
        // 10:00. This text shows battleNum over max_cout plus buyCount, e.g. "2/4".
        remaindNum.text = "剩余挑战次数：" + Grow.GrowFun.Ins.menpaiBoss.battleNum + "/" + (chapterM.max_cout + Grow.GrowFun.Ins.menpaiBoss.buyCount);

    }

    /// <summary>
    /// First sets the buttons from boss state. A cooldown above zero shows only the reset button
    /// with the seconds left, zero shows only the battle button, and a dead boss hides both. The
    /// time block below can override this, hiding both before startTime.
    /// </summary>
    void Update()
    {
        if (currentBoss == null)
        {
            return;
        }

        // 统计挑战冷却时间
        if (Grow.GrowFun.Ins.menpaiBoss.bossAlive)
        {
            if (Grow.GrowFun.Ins.menpaiBoss.coolDownSecond > 0)
            {
                battleBtn.gameObject.SetActive(false);
                resetCoolDownBtn.gameObject.SetActive(true);
                battleCoolDown.text = "剩余冷却时间：" + Grow.GrowFun.Ins.menpaiBoss.coolDownSecond + "秒";
            }
            else
            {
                battleBtn.gameObject.SetActive(true);
                resetCoolDownBtn.gameObject.SetActive(false);
                battleCoolDown.text = string.Empty;
            }
        }
        else
        {
            battleBtn.gameObject.SetActive(false);
            resetCoolDownBtn.gameObject.SetActive(false);
            battleCoolDown.text = string.Empty;
        }

        // 统计时间
        DateTime now = ServerTimerTool.CurrentTime;
        // Before the window opens, TotalHours is cast to int, so whole days fold into the hour
        // field. For example, 1 day 2h 5m 3s shows "26:5:3". None of the fields are zero-padded.
        if (startTime > now)
        {
            // 还未开始，显示开始时间
            TimeSpan ts = startTime - now;
            //ts.Seconds   0-59
            timeDesc.text = "剩余开始时间：" + (int)ts.TotalHours + ":" + ts.Minutes + ":" + ts.Seconds;

            battleBtn.gameObject.SetActive(false);
            resetCoolDownBtn.gameObject.SetActive(false);
            battleCoolDown.text = string.Empty;
        }
        else if (endTime > now)
        {
            // 还未结束
            TimeSpan ts = endTime - now;
            //ts.Seconds   0-59
            timeDesc.text = "剩余结束时间：" + ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds;
        }
        else
        {
            // 已经结束,到下一轮
            ResetDictUI();
        }



    }

    private void ShowNextBoss()
    {
        // Picks the first boss in list order whose open_day equals the day-of-year parity and
        // whose beginTime is still ahead. For example, on day 45 (parity 1) at 13:30, nowMinutes
        // is 810, so a boss with open_day 1 and beginTime 900 is chosen.
        List<DictMenpaiboss.Model> bossList = DictDataManager.Instance.dictMenpaiboss.getList();
        DateTime now = ServerTimerTool.CurrentTime;

        // 确定这一天的下标
        int dayOfWeek = now.DayOfYear % 2;
        // 计算时间戳(Minute)
        double nowMinutes = now.TimeOfDay.TotalMinutes;
        currentBoss = null;
        // 遍历所有Boss
        foreach (DictMenpaiboss.Model boss in bossList)
        {
            if (boss.open_day == dayOfWeek && nowMinutes < boss.beginTime)
            {
                // 当天还没有开始的活动
                currentBoss = boss;
                break;
            }
        }
        // 当天不在，还有最早的，找到下1天的最早Boss
        if (currentBoss == null)
        {
            // For the next day the parity flips. The loop takes the first boss of that parity in
            // list order, since any beginTime passes the test against int.MaxValue and the loop
            // breaks on that match.
            dayOfWeek = (dayOfWeek + 1) % 2;
            int earily = int.MaxValue;
            foreach (DictMenpaiboss.Model boss in bossList)
            {
                if (boss.open_day == dayOfWeek && boss.beginTime <= earily)
                {
                    earily = boss.beginTime;
                    currentBoss = boss;
                    break;
                }
            }
            // 只能在第二天
            startTime = ServerTimerTool.CurrentTime.Date.AddDays(1).AddMinutes(currentBoss.beginTime);
            endTime = ServerTimerTool.CurrentTime.Date.AddDays(1).AddMinutes(currentBoss.endTime);    
        }
        // 当天在，确定时间范围
        else
        {
            // Today's window: beginTime 900 and endTime 960 give 15:00 to 16:00 on the server
            // date.
            startTime = ServerTimerTool.CurrentTime.Date.AddMinutes(currentBoss.beginTime);
            endTime = ServerTimerTool.CurrentTime.Date.AddMinutes(currentBoss.endTime);            
        }

        // 显示Boss信息
        DictChapterCopy.Model copyM = DictDataManager.Instance.dictChapterCopy.GetModel(currentBoss.copyId);
        // Uses the same lookup chain as ShowCurrentBoss. Without a server record, the hp bar is
        // shown full and the challenge count is left blank.
        DictChapterEnemy.Model enemyM = DictDataManager.Instance.dictChapterEnemy.GetModel(copyM.enemy_id[0]);
        DictHeroHero.Model heroM = DictDataManager.Instance.dictHeroHero.GetModel(enemyM.hero_id);

        // 显示名字
        heroName.text = heroM.name;
        // 显示图片
        heroImage.texture = TextureManager.Instance.GetMainTex("HeroPic/" + heroM.resoure_name);
        // 显示血量
        hpSlider.value = 1;

        // 剩余挑战次数
        remaindNum.text = string.Empty;

    }


}
