/*
 * Forces a client update: the only button opens the URL passed on entry and the box can never be
 * dismissed.
 */
using UnityEngine;
using FSM;
using MILAREL;
using NetWork.Layer;
using MILAREL.UI;

public class LoginUpdateApp : LoginState
{
    string updateUrl;
    public LoginUpdateApp(LoginStateEnum state, LoginController controller) : base(state, controller)
    {

    }

    protected override void Enter(FSMParam<LoginStateEnum> enterParam)
    {
        updateUrl = enterParam.GetParam<string>();

        HoldOpen();
    }

    void HoldOpen()
    {
        UIBoxManager.Instance.CreatOneButtonBox("更新", "有新客户端需要更新", (bo) =>
        {
            // Re-showing first keeps the player blocked on this box after the browser returns.
            HoldOpen();
            Application.OpenURL(updateUrl);
        });
    }


}
