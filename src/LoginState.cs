/*
 * Base for all login states, binding them to LoginStateEnum and giving them the LoginController.
 */
using FSM;

public class LoginState : FSMBaseState<LoginStateEnum, LoginController>
{
    public LoginState(LoginStateEnum state, LoginController controller) : base(state, controller)
    {
    }
}
