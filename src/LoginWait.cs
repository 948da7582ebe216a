/*
 * Waiting state entered after the version check: it reloads dictionary data, then shows the server
 * list and announcement.
 */
using UnityEngine;
using FSM;
using MILAREL;
using NetWork.Layer;
using MILAREL.UI;

public class LoginWait : LoginState
{
    public LoginWait(LoginStateEnum state, LoginController controller) : base(state, controller)
    {
    }

    protected override void Enter(FSMParam<LoginStateEnum> enterParam)
    {
        // The old dictionary instance is released before Init, so the data is loaded afresh each
        // time this state is entered.
        DictDataManager.Release();
        DictDataManager.Instance.Init("Dict", null);


        _ctrl.page.ShowWati();

        _ctrl.page.InitServer();
        NativeCaller.RegisterPush();
        UIBoxManager.Instance.OpenGongGao(VersionTool.gonggaoUrl);
    }

    protected override void Leave(FSMParam<LoginStateEnum> leaveParam)
    {
    }


}
