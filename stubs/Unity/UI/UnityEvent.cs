// Stand-in for UnityEngine.Events (UnityEvent, UnityEvent<T0>, UnityAction): persistent listeners are not modelled, only runtime ones.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	/// <summary>Keeps the runtime listeners; Invoke calls a snapshot, so listeners may add or remove listeners while it runs.</summary>
	public abstract class UnityEventBase
	{
		internal readonly List<Delegate> m_Calls = new List<Delegate>();

		public void RemoveAllListeners()
		{
			m_Calls.Clear();
		}

		internal void AddCall(Delegate call)
		{
			if (call != null)
				m_Calls.Add(call);
		}

		internal void RemoveCall(Delegate call)
		{
			int index = m_Calls.LastIndexOf(call);
			if (index >= 0)
				m_Calls.RemoveAt(index);
		}

		internal Delegate[] Snapshot()
		{
			return m_Calls.ToArray();
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }

		public void RemoveListener(UnityAction call) { RemoveCall(call); }

		public void Invoke()
		{
			foreach (Delegate call in Snapshot())
				((UnityAction)call)();
		}
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }

		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }

		public void Invoke(T0 arg0)
		{
			foreach (Delegate call in Snapshot())
				((UnityAction<T0>)call)(arg0);
		}
	}
}
