/*
 * The part of a state that its machine drives, whatever owns the state: the state's type and the
 * Enter, Leave and Tick hooks. FSMBaseState<T, C> adds the owning controller on top.
 */
using System;

namespace FSM
{
	public abstract class FSMState<T>
	{
		public T StateType;

		/// <summary>Set by the machine's AddState: carries Goto back to the machine that holds this state.</summary>
		internal Action<T, object> gotoState;

		protected FSMState(T stateType)
		{
			StateType = stateType;
		}

		protected virtual void Enter(FSMParam<T> enterParam) { }
		protected virtual void Leave(FSMParam<T> leaveParam) { }
		protected virtual void Tick(float delta) { }

		/// <summary>Asks the machine holding this state to change to nextState, handing param to the next state's Enter.</summary>
		protected void Goto(T nextState, object param = null)
		{
			if (gotoState != null)
				gotoState(nextState, param);
		}

		internal void CallEnter(FSMParam<T> p) { Enter(p); }
		internal void CallLeave(FSMParam<T> p) { Leave(p); }
		internal void CallTick(float delta) { Tick(delta); }
	}
}
