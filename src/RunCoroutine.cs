/*
 * Runs coroutines for code that is not a MonoBehaviour. Each Run gets its own runner component on
 * the shared "RunCoroutine" object, which it leaves when the routine ends; that runner is the
 * handle Stop takes (null or an ended one is fine). Release (stage change) stops them all.
 */
using System.Collections;
using UnityEngine;

public class RunCoroutine : MonoBehaviour
{
	static GameObject host;
	bool stopped;

	public static RunCoroutine Run(IEnumerator routine)
	{
		if (host == null)
			host = new GameObject("RunCoroutine");
		RunCoroutine runner = host.AddComponent<RunCoroutine>();
		runner.StartCoroutine(runner.Wrap(routine));
		return runner;
	}

	public static void Stop(RunCoroutine runner)
	{
		if (runner == null)
			return;
		runner.stopped = true;
		Destroy(runner);
	}

	public static void Release()
	{
		if (host != null)
			Destroy(host);
		host = null;
	}

	/// <summary>Steps the routine itself so that a stop takes effect at its next step whatever it waits on.</summary>
	IEnumerator Wrap(IEnumerator routine)
	{
		while (!stopped && routine.MoveNext())
			yield return routine.Current;
		if (!stopped)
			Destroy(this);
	}
}
