/*
 * Main game stage. On start it requests product data, replaces all open pages with the main page
 * and starts StageMainManager's periodic work. It opens the sign page only for players above level
 * 20 whose sign tip flag is set. Leaving the stage stops that work.
 */
using UnityEngine;
using FSM;

using Com.Communication;
using NetWork.Layer;
using MILAREL.UI;
using Grow;

namespace MILAREL
{
    public class StageMain : StageBase
    {
        public StageMain(StageMgr ctrl) 
            : base(EStageType.eStageMain, ctrl)
        { }

        protected override void OnPreLoad()
        {
          
        }

        protected override void OnStart()
        {    
            Debug.Log("Stage Main OnStart");

            NativeCaller.requestProducts();

            UIPageManager.Instance.CloseAllPage();
            UIPageManager.Instance.OpenPage("MainPage", string.Empty);
            StageMainManager.Instance.StartWork();

            if (GrowFun.Ins.growFullPlayer.playerLev > 20 && GrowFun.Ins.tipData.signTip)
            {
                UIPageManager.Instance.OpenPage("SignPage", string.Empty);
            }
            Debug.Log("Stage Main OnStart Over");
        }
        protected override void OnDestroy()
        {
            StageMainManager.Instance.EndWork();
        }
    }
}
