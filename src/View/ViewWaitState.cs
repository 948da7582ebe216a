/*
 * Idle view state that adds nothing to the base state.
 */
namespace View
{
    public class ViewWaitState : ViewBaseState
    {
        public ViewWaitState(ViewState state, ViewController controller) : base(state, controller)
        {
        }
    }
}
