// Stand-in for the Unity player: the frame loop (FixedUpdate, Start, Update, coroutines, LateUpdate, end of frame, Destroy),
// Invoke timers, and the typed-command "screen" (Run) that drives UnityEngine.StandIn.Commands.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UnityEngine.StandIn
{
	public static class PlayerLoop
	{
		sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float repeat;
		}

		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<(Object obj, float time)> s_PendingDestroy = new List<(Object, float)>();
		static Thread s_LoopThread;
		static double s_LastFrameReal = -1;
		static bool s_QuitRequested;
		static bool s_InFrame;

		/// <summary>True on the thread that runs the frames (or on any thread before the first frame).</summary>
		public static bool IsLoopThread { get { Thread t = s_LoopThread; return t == null || t == Thread.CurrentThread; } }

		/// <summary>Set by Application.Quit; Run stops after the current frame.</summary>
		public static bool QuitRequested { get { return s_QuitRequested; } }

		/// <summary>The scene's root GameObjects (not destroyed), in sibling order.</summary>
		public static IReadOnlyList<GameObject> SceneRoots() { return GameObject.SceneRootsSnapshot(); }

		internal static void RequestQuit() { s_QuitRequested = true; }

		internal static void Register(MonoBehaviour b) { s_Behaviours.Add(b); }

		static float FrameInterval
		{
			get { int fps = Application.targetFrameRate; return 1f / (fps > 0 ? fps : 60); }
		}

		/// <summary>Runs one frame, first sleeping so frames keep to the target frame rate.</summary>
		public static void Step()
		{
			s_LoopThread = Thread.CurrentThread;
			float interval = FrameInterval;
			double now = Time.RealNow;
			if (s_LastFrameReal >= 0)
			{
				double due = s_LastFrameReal + interval;
				if (now < due)
				{
					Thread.Sleep(TimeSpan.FromSeconds(due - now));
					now = Time.RealNow;
				}
			}
			float unscaled = s_LastFrameReal < 0 ? interval : (float)(now - s_LastFrameReal);
			s_LastFrameReal = now;
			RunFrame(unscaled);
		}

		static void RunFrame(float unscaledDelta)
		{
			s_InFrame = true;
			try
			{
				Time.frameCount++;
				Time.unscaledDeltaTime = unscaledDelta;
				Time.unscaledTime += unscaledDelta;
				Time.deltaTime = Math.Min(unscaledDelta, Time.maximumDeltaTime) * Time.timeScale;
				Time.time += Time.deltaTime;
				Application.FlushPendingLogs();

				// Fixed steps that fall within the time advanced.
				float fdt = Time.fixedDeltaTime;
				if (fdt > 0f)
				{
					int guard = 0;
					while (Time.fixedTime + fdt <= Time.time && guard++ < 1000)
					{
						Time.fixedTime += fdt;
						Time.fixedUnscaledTime += fdt;
						Time.inFixedTimeStep = true;
						RunStarts();
						CallAll("FixedUpdate");
						Time.inFixedTimeStep = false;
					}
				}

				RunStarts();
				CallAll("Update");
				RunInvokes();
				RunCoroutines(false);
				CallAll("LateUpdate");
				RunCoroutines(true);
				RunDestroys();
				Compact();
			}
			finally
			{
				s_InFrame = false;
			}
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Started || !b.m_On || b.m_Destroyed) continue;
				b.m_Started = true;
				Messages.Send(b, "Start");
			}
		}

		static void CallAll(string message)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (!b.m_On || !b.m_Started || b.m_Destroyed) continue;
				Messages.Send(b, message);
			}
		}

		static void Compact()
		{
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		// ---- coroutines

		internal static void StartCoroutine(Coroutine c)
		{
			s_Coroutines.Add(c);
			Advance(c);
		}

		internal static void StopCoroutine(Coroutine c)
		{
			if (c.m_Done) return;
			c.m_Done = true;
			c.m_Owner.m_Coroutines.Remove(c);
		}

		/// <summary>Runs the routine until it yields something to wait for, or ends.</summary>
		static void Advance(Coroutine c)
		{
			while (!c.m_Done)
			{
				IEnumerator top = c.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					StopCoroutine(c);
					return;
				}
				if (c.m_Done) return;
				if (!more)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0)
					{
						StopCoroutine(c);
						return;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					c.m_Stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds ws)
				{
					c.m_Wait = Coroutine.Wait.Seconds;
					c.m_ResumeTime = Time.time + ws.m_Seconds;
					c.m_ResumeFrame = Time.frameCount + 1;
				}
				else if (y is WaitForEndOfFrame)
				{
					c.m_Wait = Coroutine.Wait.EndOfFrame;
				}
				else if (y is Coroutine other && !other.m_Done)
				{
					c.m_Wait = Coroutine.Wait.Other;
					c.m_WaitFor = other;
				}
				else
				{
					c.m_Wait = Coroutine.Wait.NextFrame;
					c.m_ResumeFrame = Time.frameCount + 1;
				}
				return;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner.m_Destroyed) { StopCoroutine(c); continue; }
				bool due;
				switch (c.m_Wait)
				{
					case Coroutine.Wait.EndOfFrame: due = endOfFrame; break;
					case Coroutine.Wait.Seconds: due = !endOfFrame && Time.frameCount >= c.m_ResumeFrame && Time.time >= c.m_ResumeTime; break;
					case Coroutine.Wait.Other: due = !endOfFrame && c.m_WaitFor.m_Done; break;
					default: due = !endOfFrame && Time.frameCount >= c.m_ResumeFrame; break;
				}
				if (due) Advance(c);
			}
		}

		// ---- Invoke

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + Math.Max(0f, delay), repeat = repeat });
		}

		internal static void CancelInvokes(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Exists(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e)) continue;
				if (e.owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
				if (Time.time < e.time) continue;
				if (e.repeat > 0f) e.time += e.repeat; else s_Invokes.Remove(e);
				Messages.Invoke(e.owner, e.method, null, 0, out bool found);
				if (!found) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
			}
		}

		// ---- Destroy

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			s_PendingDestroy.Add((obj, Time.time + Math.Max(0f, delay)));
		}

		static void RunDestroys()
		{
			if (s_PendingDestroy.Count == 0) return;
			foreach (var p in s_PendingDestroy.ToArray())
			{
				if (Time.time < p.time) continue;
				s_PendingDestroy.Remove(p);
				if (!Object.IsNull(p.obj)) DestroyNow(p.obj);
			}
		}

		/// <summary>Destroys now: OnDisable/OnDestroy on the scripts, then the object reads as null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				DestroyGameObject(go, true);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			}
			else if (obj is Component comp)
			{
				comp.OnDestroying();
				comp.m_Destroyed = true;
				if (comp.m_GameObject != null) comp.m_GameObject.RemoveComponent(comp);
			}
			else
			{
				obj.m_Destroyed = true;
			}
		}

		static void DestroyGameObject(GameObject go, bool detach)
		{
			if (go.m_Destroyed) return;
			// Scripts see OnDisable (if live) then OnDestroy; children go first.
			foreach (Transform child in go.m_Transform.m_Children.ToArray()) DestroyGameObject(child.m_GameObject, false);
			go.m_Live = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed) continue;
				c.OnDestroying();
				c.m_Destroyed = true;
			}
			go.m_Destroyed = true;
			if (detach) go.m_Transform.Detach();
		}

		// ---- running

		/// <summary>Runs frames for that many real seconds.</summary>
		public static void RunFor(float seconds)
		{
			double end = Time.RealNow + seconds;
			do Step(); while (Time.RealNow < end && !s_QuitRequested);
		}

		/// <summary>
		/// The stand-in's screen and input: runs frames continuously and, between frames, the typed commands read
		/// from input: "wait SECONDS" lets frames run that long, "pause SECONDS" sends the app to the background that long
		/// with no frames, "quit" stops, anything else goes to
		/// Commands.Execute. At the end of input it runs what is queued, lets ~1 s of frames run, and stops.
		/// </summary>
		public static void Run(TextReader input, TextWriter output)
		{
			var lines = new BlockingCollection<string>();
			bool inputEnded = false;
			var reader = new Thread(() =>
			{
				try
				{
					string line;
					while ((line = input.ReadLine()) != null) lines.Add(line);
				}
				catch (Exception) { }
				finally { Volatile.Write(ref inputEnded, true); lines.CompleteAdding(); }
			});
			reader.IsBackground = true;
			reader.Name = "StandIn input";
			reader.Start();

			double waitUntil = 0;
			double endAt = -1;
			while (!s_QuitRequested)
			{
				Step();
				if (Time.RealNow < waitUntil) continue;
				if (lines.TryTake(out string line))
				{
					line = line.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					string[] parts = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
					string cmd = parts[0].ToLowerInvariant();
					if (cmd == "quit" || cmd == "exit") break;
					if (cmd == "wait")
					{
						if (parts.Length > 1 && float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float secs))
							waitUntil = Time.RealNow + secs;
						else
							output.WriteLine("error: wait SECONDS");
						continue;
					}
					if (cmd == "pause")
					{
						// The app in the background: no frames for that long, then back in front.
						if (parts.Length > 1 && float.TryParse(parts[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float away))
						{
							SendApplicationPause(true);
							Thread.Sleep(TimeSpan.FromSeconds(away));
							SendApplicationPause(false);
						}
						else
							output.WriteLine("error: pause SECONDS");
						continue;
					}
					bool known;
					try
					{
						known = Commands.Execute(line, output);
					}
					catch (Exception e)
					{
						output.WriteLine("error: " + e.Message);
						known = true;
					}
					if (!known) output.WriteLine("error: unknown command: " + cmd);
					output.Flush();
					continue;
				}
				if (Volatile.Read(ref inputEnded) && lines.Count == 0)
				{
					if (endAt < 0) endAt = Time.RealNow + 1.0;
					else if (Time.RealNow >= endAt) break;
				}
			}
			output.Flush();
			Quit();
		}

		/// <summary>Sends OnApplicationPause(pause) and then OnApplicationFocus(!pause) to every script, as going to or back from the background does.</summary>
		public static void SendApplicationPause(bool pause)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed) Messages.Send(b, "OnApplicationPause", pause);
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed) Messages.Send(b, "OnApplicationFocus", !pause);
			Application.RaiseFocus(!pause);
		}

		/// <summary>Sends OnApplicationQuit to the live scripts, raises Application.quitting and saves PlayerPrefs.</summary>
		static void Quit()
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
				if (!b.m_Destroyed && b.m_Awoken) Messages.Send(b, "OnApplicationQuit");
			Application.RaiseQuitting();
			PlayerPrefs.Save();
		}

		/// <summary>For tests: destroys every scene object and forgets all loop state and clocks.</summary>
		public static void Reset()
		{
			foreach (GameObject g in GameObject.SceneRootsSnapshot()) DestroyGameObject(g, true);
			GameObject.s_Roots.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingDestroy.Clear();
			s_LastFrameReal = -1;
			s_QuitRequested = false;
			s_LoopThread = null;
			Time.ResetClock();
			Resources.ClearCache();
		}
	}
}
