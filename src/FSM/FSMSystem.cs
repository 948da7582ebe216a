/*
 * Stand-alone state machine for owners that are not themselves a controller (LoginController):
 * states of any owner type, created with the state it counts as current before the first Goto.
 */
namespace FSM
{
	public class FSMSystem<T> : FSMBaseCtrl<T, FSMState<T>>
	{
		public static FSMSystem<T> Create(T initialState)
		{
			FSMSystem<T> fsm = new FSMSystem<T>();
			fsm.SetDefaultState(initialState);
			return fsm;
		}
	}
}
