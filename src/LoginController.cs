/*
 * Drives the login flow through a small state machine that holds the login page for its states to
 * use. The machine is created in Wait, all four states are registered, then it moves straight to
 * CheckVersion. CheckVersionDone is how the check and optional-update states return to Wait.
 */
using FSM;
using NetWork.Layer;
using UnityEngine;
using MILAREL;
using MILAREL.UI;

public enum LoginStateEnum
{
    None,
    Wait,
    CheckVersion,
    UpdateApp,
    SelectUpdateApp,
}

public class LoginController
{
    public LoginPage page;
    public FSMSystem<LoginStateEnum> _fsm;

    public LoginController(LoginPage view)
    {
        page = view;

        InitFSM();
    }

    void InitFSM()
    {
        _fsm = FSMSystem<LoginStateEnum>.Create(LoginStateEnum.Wait);
        _fsm.AddState(new LoginWait(LoginStateEnum.Wait, this));
        _fsm.AddState(new LoginCheckVersion(LoginStateEnum.CheckVersion, this));
        _fsm.AddState(new LoginUpdateApp(LoginStateEnum.UpdateApp, this));
        _fsm.AddState(new LoginSelectUpdateApp(LoginStateEnum.SelectUpdateApp, this));
        // States must be added before this Goto, or CheckVersion would have no state to enter.
        _fsm.Goto(LoginStateEnum.CheckVersion);
    }

    public void CheckVersionDone()
    {
        _fsm.Goto((LoginStateEnum.Wait));
    }

    public void UpdateApp()
    {


    }

}
