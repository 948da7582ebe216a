// Stand-in for Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds(Realtime), WaitForEndOfFrame, WaitUntil/While, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>Resumes the coroutine after the given seconds of game time (scaled).</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Resumes the coroutine after the frame's LateUpdate.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	/// <summary>Yielded as a nested routine: waits while keepWaiting is true.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_WaitUntilTime = -1f;
		public float waitTime { get; set; }

		public WaitForSecondsRealtime(float time) { waitTime = time; }

		public override bool keepWaiting
		{
			get
			{
				if (m_WaitUntilTime < 0f) m_WaitUntilTime = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < m_WaitUntilTime;
				if (!wait) m_WaitUntilTime = -1f;
				return wait;
			}
		}

		public override void Reset() { m_WaitUntilTime = -1f; }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return !m_Predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> m_Predicate;
		public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
		public override bool keepWaiting { get { return m_Predicate(); } }
	}

	/// <summary>A running routine of a MonoBehaviour (a stack of nested IEnumerators).</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame, Other }

		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Root;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal string m_MethodName;
		internal bool m_Done;
		internal Wait m_Wait;
		internal int m_ResumeFrame;        // NextFrame: not before this frame
		internal float m_ResumeTime;       // Seconds: not before this game time
		internal Coroutine m_WaitFor;      // Other: until this one is done

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Root = routine;
			m_Stack.Push(routine);
			m_MethodName = methodName;
		}
	}

	/// <summary>Loading here is synchronous: every operation is done at once.</summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public int priority { get; set; }
		public bool allowSceneActivation { get; set; } = true;

		Action<AsyncOperation> m_Completed;
		public event Action<AsyncOperation> completed
		{
			add { if (value != null) value(this); m_Completed += value; }
			remove { m_Completed -= value; }
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}
}
