/*
 * State machine holding one state object per state type. Goto leaves the current state and enters
 * the next one, both with the same FSMParam; Tick goes to the current state. SetDefaultState names
 * the state the machine counts as current before the first Goto, without entering it.
 */
using System.Collections.Generic;

namespace FSM
{
	public abstract class FSMBaseCtrl<T, S> where S : FSMState<T>
	{
		protected Dictionary<T, S> statePool = new Dictionary<T, S>();
		protected S currState;
		T defaultStateType;

		public T CurrStateType
		{
			get { return currState != null ? currState.StateType : defaultStateType; }
		}

		public void AddState(S state)
		{
			statePool[state.StateType] = state;
			state.gotoState = (next, param) => Goto(next, param);
		}

		public void SetDefaultState(T state)
		{
			defaultStateType = state;
			statePool.TryGetValue(state, out currState);
		}

		/// <summary>Does nothing when already in nextStateType unless allowSameState, or when no state of that type was added.</summary>
		public virtual void Goto(T nextStateType, object enterParam = null, bool allowSameState = false)
		{
			S next;
			if (!statePool.TryGetValue(nextStateType, out next))
			{
				UnityEngine.Debug.LogError("FSM: no state " + nextStateType);
				return;
			}
			if (next == currState && !allowSameState)
				return;

			FSMParam<T> param = new FSMParam<T>(enterParam);
			if (currState != null)
				currState.CallLeave(param);
			currState = next;
			currState.CallEnter(param);
		}

		public virtual void Tick(float deltaTime)
		{
			if (currState != null)
				currState.CallTick(deltaTime);
		}
	}
}
