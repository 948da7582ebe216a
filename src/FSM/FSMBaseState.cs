/*
 * State base for a machine whose states need their owner: T is the state enum, C the controller
 * (LoginController, StageMgr, View.ViewController) reachable as _ctrl.
 */
namespace FSM
{
	public abstract class FSMBaseState<T, C> : FSMState<T>
	{
		protected C _ctrl;

		protected FSMBaseState(T stateType, C ctrl)
			: base(stateType)
		{
			_ctrl = ctrl;
		}
	}
}
