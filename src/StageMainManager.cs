/*
 * Keeps the main game running while the main stage is active, as a lazily created singleton that
 * survives scene loads. StartWork starts two view managers, a time-event manager, the guide runner
 * and two repeating coroutines, and EndWork stops them all; Update and FixedUpdate tick them each
 * frame. It asks the server for offline rewards on start and whenever the app returns from the
 * background after at least a second. It requests daily data once after each server-time midnight.
 * Offline rewards that include battles are sent back through a GrowMsgMustSuccessCtrl before the
 * reward page opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Communication;
using View;
using NetWork.Layer;
using MILAREL.UI;
using Grow;

public class StageMainManager : MonoBehaviour
{
    private static StageMainManager _instance;
    public static StageMainManager Instance
    {
        get
        {
            if(_instance == null)
            {
                GameObject go = new GameObject("StageMainManager");
                _instance = go.AddComponent<StageMainManager>();
                UnityEngine.GameObject.DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }
    /// <summary>
    /// Counts the frames Update has run since the last StartWork.
    /// </summary>
    public int tickCount = 0;
    public RunCoroutine tick;
    public RunCoroutine every;
    public GuideExeUnitManager guideExeUnitManager = new GuideExeUnitManager();
    public ViewManager normalManager = new ViewManager();
    public ViewManager mijingManager = new ViewManager(); 
    /// <summary>
    /// Set by StartWork and cleared by EndWork; OnApplicationPause does nothing past the
    /// notification while it is false.
    /// </summary>
    private bool working = false;
    public DateTime pauseTime;
    public DateTime resumeTime;
    public TimeEventManager timeEventManager = new TimeEventManager();
    GrowMsgMustSuccessCtrl must;
    UpdateData copyUpdateData;
    public float timeScale = 1f;
    /// <summary>
    /// EndWork runs before the GameObject is destroyed, so coroutines and the pending sender stop
    /// first; the next Instance access then creates a fresh object.
    /// </summary>
    public static void Release()
    {
        if(_instance != null)
        {
            _instance.EndWork();
            UnityEngine.GameObject.Destroy(_instance.gameObject);
            _instance = null;
        }
    }
    public void EndWork()
    {
        this.working = false;
        this.guideExeUnitManager.StopRunning();
        this.normalManager.EndWork();
        this.mijingManager.EndWork();
        RunCoroutine.Stop(tick);
        RunCoroutine.Stop(every);
        timeEventManager.Stop();
        tick = null;
        every = null;
        // must exists only after an offline reward with battles; stopping it ends its pending
        // send.
        if(must!=null)
        {
            must.Stop();
            must = null;
        }
    }
    public void StartWork()
    {
        this.tickCount = 0;
        this.working = true;
        this.timeEventManager.Start();
        this.normalManager.StartWork(ViewManager.ViewManagerType.Battle);
        this.mijingManager.StartWork(ViewManager.ViewManagerType.MiJing);
        // Offline rewards are requested on every StartWork, not only on resume from the
        // background.
        SendOnceTimeRewards();
        tick = RunCoroutine.Run(TickData());
        every = RunCoroutine.Run(EveryData());
        this.guideExeUnitManager.Init(this);
        this.guideExeUnitManager.StartRunning();
    }

    void Update()
    {
        tickCount++;
        this.normalManager.Update();
        this.mijingManager.Update();

        timeEventManager.OrderUpdate(Time.deltaTime);

        guideExeUnitManager.Tick();
    }
    public float runnerFixedTimer
    {
        get;
        set;
    }
    void FixedUpdate()
    {
        runnerFixedTimer += Time.fixedDeltaTime;
        SDKOrderTick.OrderTick(Time.fixedDeltaTime);
    }

    IEnumerator EveryData()
    {
        // Starting from the current server time means no request goes out until the next server
        // midnight has passed.
        DateTime last = ServerTimerTool.CurrentTime;
        while (true)
        {
            yield return new WaitForSecondsRealtime(60);
            DateTime current = new DateTime(ServerTimerTool.CurrentTime.Year, ServerTimerTool.CurrentTime.Month, ServerTimerTool.CurrentTime.Day, 0, 0, 0);
            // Example: if last is 23:59:30, a check at 00:00:30 gives current 00:00:00, which is
            // later, so the request goes out. last moves forward only on success, so a failed
            // request is tried again a minute later.
            if (last >= current)
                continue;
            CSUpdateEveryDayData data = new CSUpdateEveryDayData();
            NetManager.Instance.SendHttp(20016, data, delegate (Packet receiveData, bool bSuccess)
            {
                if (bSuccess)
                {
                    SCUpdateEveryDayData scdata = receiveData.kBody as SCUpdateEveryDayData;
                    GrowFun.Ins.SyncEvetyDayData(scdata);
                    NotificationCenter.Default.PostNotification(999);
                    last = ServerTimerTool.CurrentTime;
                }
            }, false);
        }
    }

    IEnumerator TickData()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(10f);
            GrowFun.Ins.dongfuTip.FreshDongfuTip();
        }
    }

    void OnApplicationPause(bool pause)
    {
        PushLocalMessage.AddNotification(pause);
        if (!working)
        {
            return;
        }
        MILARELDebug.LogWarning("OnApplicationPause:" + pause);
        if (pause)//进入后台时
        {
            pauseTime = DateTime.UtcNow;
            return;
        }
        else//到前台将后台时间算入奖励
        {
            resumeTime = DateTime.UtcNow;
            //返回前台的时间差
            double offTimeOb = (resumeTime - pauseTime).TotalMilliseconds;
            // Background periods under one second are ignored; longer ones trigger a fresh reward
            // request.
            if (offTimeOb < 1000)
                return;
            SendOnceTimeRewards();
        }
    }
    public void SendOnceTimeRewards()
    {
        CSLastInteration data = new CSLastInteration();
        NetManager.Instance.SendHttp(Cmd_Battle.Case20014, data, OnSendOnceTimeRewards, true);
    }
    public void OnSendOnceTimeRewards(Packet receiveData, bool bSuccess)
    {
        if (bSuccess)
        {
            SCLastInteration scmsg = receiveData.kBody as SCLastInteration;
            GrowFun.Ins.growFullPlayer.growSimplePlayer.Update(scmsg.updateInstPlayer);
            MILARELDebug.LogWarning("时间奖励:" + scmsg.battleCount);
            // The reward data is computed locally from the chapter, the hero array and the battle
            // count. It is kept in copyUpdateData because SynceOnce builds the outgoing message
            // from it when the sender asks.
            if (scmsg.battleCount > 0)
            {
                if(must!=null)
                {
                    must.Stop();
                    must = null;
                }
                copyUpdateData = DictDataManager.Instance.dictChapterCopy.GetCopyUpdateData(GrowFun.Ins.growFullPlayer.instPlayer.chapterId.ToString(), GrowFun.Ins.growFullPlayer.growSimplePlayer.GetPlayerHeroArrays(), scmsg.battleCount);
                must = new GrowMsgMustSuccessCtrl();
                must.StartSend(delegate
                {
                    MILARELDebug.LogWarning("时间奖励获得");
                    UIPage page = UIPageManager.Instance.OpenPage("TimeRewardPage", string.Empty);
                    (page as TimeRewardPage).ShowRewards(this.copyUpdateData, scmsg.battleCount);
                },SynceOnce);
            }
        }
    }
    CSSyncInstData SynceOnce()
    {
        return copyUpdateData.ToNetData();
    }
}
