/*
 * Starts the game and watches for fatal errors. Awake records the screen size in static fields and
 * sets IsRunning. Start sets run-in-background, 30 fps and no screen sleep, initialises order
 * data, goes to the login stage and subscribes to the log. The log handler keeps the first
 * exception it sees; FixedUpdate ticks the network and then shows that exception in a one-button
 * box whose button returns to login.
 */
using System;
using UnityEngine;
using MILAREL.UI;


namespace MILAREL
{
    /// <summary>
    /// 游戏启动
    /// </summary>
    public class GameApp
    {
        public static bool IsRunning
        {
            get;
            private set;
        }

        public void Awake()
        {
            //初始化屏幕大小
            double width = Screen.width;
            double height = Screen.height;
            m_screenWidth = width;
            m_screenHeight = height;
            IsRunning = true;
        }

        public void Start()
        {
            //允许应用程序在后台运行
            Application.runInBackground = true;
            Application.targetFrameRate = 30;
            Application.backgroundLoadingPriority = ThreadPriority.High;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            SDKOrderTick.InitOrderData();
            StageMgr.Inst().Goto(EStageType.eStageLogin);
            Application.logMessageReceived += Application_logMessageReceived;
        }

        /// <summary>
        /// Set by the log handler, then read and cleared by CheckException on the fixed-step loop.
        /// </summary>
        private bool exception = false;
        private string exceptionCondition = string.Empty;
        private string exceptionStackTrace = string.Empty;

        public void Update()
        {
        }


        public void FixedUpdate()
        {
            NetManager.Instance.NetTick(Time.fixedTime);
            CheckException();
        }


        public void Shutdown()
        {
        }

        /// <summary>
        /// 当APP暂停或者重启时会调用
        /// </summary>
        /// <param name="pause"></param>
        public void OnApplicationPause(bool pause)
        {
        }

        /// <summary>
        /// 当APP获得或者失去焦点时会调用
        /// </summary>
        /// <param name="focue"></param>
        public void OnApplicationFocus(bool focue)
        {
        }

        public static double m_screenWidth = 0;
        public static double m_screenHeight;
        

        static Void_Bool ny;

        public void OnIOSMemoryWaring(string msg)
        {
            // Frees skill atlases and unused assets, then forces a garbage collection.
            SpritePackerManager.Instance.UnLoadSkillAtlas();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        void Application_logMessageReceived(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
            {
                // Only the first exception is kept until CheckException shows it; later ones are
                // dropped in the meantime.
                if (!exception)
                {
                    exception = true;
                    exceptionCondition = condition;
                    exceptionStackTrace = stackTrace;
                }
            }
        }


        public void CheckException()
        {
            if (exception)
            {
                // Cleared before the box opens, so each captured exception opens one box, and the
                // next exception after this can open another.
                exception = false;
                UIBoxManager.Instance.CreatOneButtonBox("确定", "严重错误,返回登陆。\r\n详情请查阅日志。(" + exceptionCondition + "\r\n" + exceptionStackTrace + ")", (b) => { StageMgr.Inst().ReturnLogin(); });
            }
        }
    }
}
