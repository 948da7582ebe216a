/*
 * Offers an optional client update: the box either opens the update URL passed on entry or
 * continues, returning the controller to Wait.
 */
using UnityEngine;
using FSM;
using MILAREL;
using NetWork.Layer;
using MILAREL.UI;

public class LoginSelectUpdateApp : LoginState
{
    string updateUrl;
    public LoginSelectUpdateApp(LoginStateEnum state, LoginController controller) : base(state, controller)
    {

    }

    protected override void Enter(FSMParam<LoginStateEnum> enterParam)
    {
        updateUrl = enterParam.GetParam<string>();

        HoldOpen();
    }

    void HoldOpen()
    {
        UIBoxManager.Instance.CreatYesAndNoBox("更新", "继续", "有新客户端可供更新", (bo) =>
       {
           if (bo)
           {
               // The box is re-shown before opening the URL, so the choice stays on screen after
               // returning to the app.
               HoldOpen();
               Application.OpenURL(updateUrl);
           }
           else
           {
               _ctrl.CheckVersionDone();
           }
       }, false);
    }


}
