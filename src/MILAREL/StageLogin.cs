/*
 * Login stage; when it starts, it opens the login page with an empty argument.
 */
using UnityEngine;
 
using MILAREL.UI;

namespace MILAREL
{
    public class StageLogin : StageBase
    {
        public StageLogin(StageMgr ctrl) 
            : base(EStageType.eStageLogin, ctrl)
        { }
 
        protected override void OnStart()
        {
            UIPageManager.Instance.OpenPage("LoginPage", string.Empty);
        }
    }
}
