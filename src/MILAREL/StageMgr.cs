/*
 * Singleton state machine that switches the game between the login and main stages. Goto destroys
 * the current stage, then GoOnChange makes the target current, runs its Preload and asks the
 * resource loader to load. The loader's callback, LoadFinish, plays music, starts the stage and
 * clears the loading flag. ReturnLogin tears down the main-game singletons before going back to
 * login.
 */
using System;

using FSM;
using UnityEngine;
using MILAREL.UI;

namespace MILAREL
{
    public class StageMgr : FSMBaseCtrl<EStageType, StageBase>
    {
        public IResLoadMgr resLoadMgr
        {
            get;
            private set;
        }

        /// <summary>
        /// Holds whatever was in currState when GoOnChange last ran.
        /// </summary>
        private StageBase lastStage = null;
        /// <summary>
        /// True from GoOnChange until the new stage's Start has returned inside LoadFinish.
        /// </summary>
        private bool isLoading = false;

        private static StageMgr inst = null;
        public static StageMgr Inst()
        {
            if (null == inst)
            {
                inst = new StageMgr();
            }

            return inst;
        }

        public StageMgr()
        {
            this.resLoadMgr = new ResLoadMgr();
            this.AddState(new StageLogin(this));
            this.AddState(new StageMain(this));
        }

        public void Start()
        {
            this.resLoadMgr.Start();
        }

        /// <summary>
        /// Only the current stage gets Destroy, but every pooled stage gets Shutdown; the destroy
        /// callback is null, so no new stage is loaded.
        /// </summary>
        public void Shutdown()
        {
            if (null != this.currState)//如果当前场景状态不为空，对其进行销毁
                this.currState.Destroy(null);

            foreach (StageBase state in statePool.Values)
                state.Shutdown();

            this.currState = null;
            this.lastStage = null;
        }

        public StageBase GetStage(EStageType stageType)
        {
            if (!statePool.ContainsKey(stageType))
            {
                Debug.LogError("error! unknown stageType =" + stageType);
                return null;
            }

            return statePool[stageType];
        }
        
        // 根据场景类型切换场景。其中nextStateType-目的场景类别，enterParam-进入新场景传入的参数
        public override void Goto(EStageType nextStateType, object enterParam = null, bool allowSameState = false)
        {
            StageBase nextStage = GetStage(nextStateType );
            if (null == nextStage)
            {
                Debug.LogError("error! ChangeStage failed! " + nextStateType);
                return;
            }

            if(null == currState)//为空则直接加载下一个场景
            {
                currState = nextStage;
                this.GoOnChange(nextStage,true);
            }
            else//不为空则先销毁，后加载下一个
            {
                // Destroy calls its callback synchronously, so the next stage begins loading
                // within this same call, after the old stage's OnDestroy.
                this.currState.Destroy(()=>{
                    this.GoOnChange(nextStage,true);
                });
            }
        }

        private void GoOnChange(StageBase nextStage,bool bLoadEmptyScene)
        {
            this.lastStage = this.currState;
            this.currState = nextStage;

            this.isLoading = true;
            this.currState.Preload();
            // LoadFinish runs only when the loader calls it back, so the new stage's Start waits
            // for its resources.
            this.resLoadMgr.StartLoad(this.LoadFinish);
        }

        public bool IsLoading()
        {
            return this.isLoading;
        }

        public StageBase GetCurStage()
        {
            return this.currState;
        }

        public EStageType GetCurStageType()
        {
            return this.CurrStateType;
        }

        public StageBase GetLastStage()
        {
            return this.lastStage;
        }

        private void LoadFinish()
        {
            if (null == this.currState)
            {
                Debug.LogError("error! null == currentStage, why? ");

                return;
            }

            // Music starts before the stage's own Start hook runs.
            this.currState.PlayBGM();
            this.currState.Start();

            this.OnStageStartFin();

        }
        private void OnStageStartFin()
        {
            this.isLoading = false;
        }
        //返回并退回登录场景的调用接口
        public void ReturnLogin()
        {
            //Main 场景下的Manager和其他杂七杂八的Manager的资源释放
            UIPageManager.Release();
            UIBoxManager.Release();
            UIManager.Instance.Release();
            NotificationCenter.Release();
            RunCoroutine.Release();
            Grow.GrowFun.Release();
            StageMainManager.Release();
            NetManager.Release();
            GameObjectPoolManager.Instance.Release();
            TextureManager.Instance.Release();
            SpritePackerManager.Instance.Release();
            AssetLoaderManager.Instance.Release();
            // Collection runs after every manager has dropped its references and before the login
            // stage starts loading.
            GC.Collect();
            StageMgr.Inst().Goto(EStageType.eStageLogin);
        }
    }
}
