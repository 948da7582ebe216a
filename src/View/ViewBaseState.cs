/*
 * Base state for the view state machine that adds a debug log of the state type on entry and
 * otherwise defers to FSMBaseState.
 */
using FSM;

namespace View
{
	public class ViewBaseState : FSMBaseState<ViewState,ViewController>
	{
		public ViewBaseState (ViewState state,ViewController controller)
			:base(state,controller)
		{
		}
		protected override void Enter (FSMParam<ViewState> enterParam)
		{
			base.Enter (enterParam);
			MILARELDebug.Log ("enter stage:" + this.StateType.ToString ());
		}
	}
}
