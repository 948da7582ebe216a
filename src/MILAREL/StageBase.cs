/*
 * Abstract base for the game stages held by StageMgr's state machine. The public Preload, Start,
 * Destroy and Shutdown each forward to a protected virtual hook, so subclasses override only the
 * hooks. StageMgr drives the order: Preload, then Start once loading finishes, then Destroy when
 * leaving.
 */
using UnityEngine;
using FSM;

namespace MILAREL
{
    public abstract class StageBase : FSMBaseState<EStageType, StageMgr>
    {
        public // override
        int ID
        {
            get
            {
                return (int)StateType;//注意这里表示当前所有Stage的编号与EStageType所配置是统一的
            }
        }

        public GameObject mainCamRootGo;

        private Camera _mainCamera = null;
        public Camera mainCamera 
        {
            get { return _mainCamera; }
            set {  _mainCamera = value; }
        }
        protected const string cameraName = "MainCamera";
        protected string selfCameraName;
      
        public StageBase(EStageType state, StageMgr ctrl)  
            : base(state, ctrl)
        {  }

        public virtual bool IsNeedShowLoadUI()
        {
            return false;
        }

        public void Preload()
        {
            OnPreLoad();
        }
        protected virtual void OnPreLoad()    { }

        public void Start()
        {
            OnStart();
        }
        protected virtual void OnStart()      { }

        /// <summary>
        /// finCB may be null and runs synchronously right after OnDestroy; StageMgr.Goto relies on
        /// this to carry on into the next stage.
        /// </summary>
        public void Destroy(Void_Void finCB)
        {
            OnDestroy();
            if (null != finCB)
                finCB();
        }
        protected virtual void OnDestroy() { }

        public void Shutdown()
        {
            OnShutdown();
        }
        protected virtual void OnShutdown() { }

        public virtual void OnApplicationPause(bool pause) { }
        public virtual void OnApplicationFocus(bool focue) { }
        public virtual void PlayBGM(){ }
    }
}
