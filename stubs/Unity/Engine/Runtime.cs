// Stand-in for Unity's runtime services: Debug log, Application, Time, Screen, PlayerPrefs, SystemInfo, attributes and small enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { componentMenu = menuName; }
		public AddComponentMenu(string menuName, int order) { componentMenu = menuName; componentOrder = order; }
		public string componentMenu { get; private set; }
		public int componentOrder { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// Only a single-type constructor is given, unlike Unity, which also accepts two or three
		/// required types.
		/// </summary>
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } public readonly string tooltip; }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { this.header = header; } public readonly string header; }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { this.min = min; this.max = max; } public readonly float min, max; }

	/// <summary>
	/// The height is ignored here, unlike Unity, which keeps it in a field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }

	/// <summary>
	/// Unity's log: prints one short line per message (stderr) and raises Application.logMessageReceived.
	/// Safe from any thread; messages from other threads reach the handlers on the loop's thread at the next frame.
	/// </summary>
	public static class Debug
	{
		/// <summary>
		/// Always true in this stub, unlike Unity, where it is true only in the Editor and in
		/// development builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Application.CallLog(ToText(message), null, LogType.Log); }
		/// <summary>
		/// The context object is dropped here, while Unity uses it to highlight that object in the
		/// Editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Application.CallLog(ToText(message), null, LogType.Warning); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Application.CallLog(ToText(message), null, LogType.Error); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception)
		{
			if (exception == null) return;
			Application.CallLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		}
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) Application.CallLog("Assertion failed", null, LogType.Assert); }
		public static void Assert(bool condition, object message) { if (!condition) Application.CallLog(ToText(message), null, LogType.Assert); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which shows the line in the Editor's Scene
		/// view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		/// <summary>
		/// Does nothing here, unlike Unity, which pauses the Editor.
		/// </summary>
		public static void Break() { }

		static string ToText(object message) { return message == null ? "Null" : message.ToString(); }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		/// <summary>Raised for every log message on the loop's thread.</summary>
		public static event LogCallback logMessageReceived;
		/// <summary>Raised for every log message on the thread that logged it.</summary>
		public static event LogCallback logMessageReceivedThreaded;
		public static event Action quitting;
		public static event Action<bool> focusChanged;

		static readonly object s_logLock = new object();
		static readonly Queue<(string, string, LogType)> s_pendingLogs = new Queue<(string, string, LogType)>();
		/// <summary>When true (the default) every message is also printed to stderr.</summary>
		public static bool StandInEcho = Environment.GetEnvironmentVariable("UNITY_STANDIN_QUIET") != "1";

		internal static void CallLog(string condition, string stackTrace, LogType type)
		{
			lock (s_logLock)
			{
				if (StandInEcho)
				{
					string tag = type == LogType.Log ? "" : "[" + type + "] ";
					if (type == LogType.Exception)
						Console.Error.WriteLine(tag + condition + "\n" + ShortTrace(stackTrace));
					else
						Console.Error.WriteLine(tag + condition);
				}
			}
			// The caller's stack, only when someone listens (it is costly).
			if (stackTrace == null)
				stackTrace = logMessageReceived != null || logMessageReceivedThreaded != null ? Environment.StackTrace : "";
			LogCallback threaded = logMessageReceivedThreaded;
			if (threaded != null) threaded(condition, stackTrace, type);
			if (StandIn.PlayerLoop.IsLoopThread)
				Deliver(condition, stackTrace, type);
			else
				lock (s_pendingLogs) s_pendingLogs.Enqueue((condition, stackTrace, type));
		}

		/// <summary>Hands messages logged from other threads to logMessageReceived (called by the loop each frame).</summary>
		internal static void FlushPendingLogs()
		{
			while (true)
			{
				(string, string, LogType) item;
				lock (s_pendingLogs)
				{
					if (s_pendingLogs.Count == 0) return;
					item = s_pendingLogs.Dequeue();
				}
				Deliver(item.Item1, item.Item2, item.Item3);
			}
		}

		static bool s_inDeliver;
		static void Deliver(string condition, string stackTrace, LogType type)
		{
			LogCallback h = logMessageReceived;
			if (h == null || s_inDeliver) return;
			s_inDeliver = true;
			try { h(condition, stackTrace, type); }
			catch (Exception e) { lock (s_logLock) Console.Error.WriteLine("[Exception in log handler] " + e.Message); }
			finally { s_inDeliver = false; }
		}

		static string ShortTrace(string trace)
		{
			if (string.IsNullOrEmpty(trace)) return "";
			string[] lines = trace.Split('\n');
			var sb = new StringBuilder();
			int shown = 0;
			foreach (string line in lines)
			{
				if (line.Contains(" System.Reflection.") || line.Contains(" System.RuntimeMethodHandle.")) continue;
				if (shown++ == 6) break;
				sb.Append(line.TrimEnd()).Append('\n');
			}
			return sb.ToString().TrimEnd();
		}

		internal static void RaiseQuitting() { Action q = quitting; if (q != null) q(); }
		internal static void RaiseFocus(bool f) { Action<bool> a = focusChanged; if (a != null) a(f); }

		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;
		/// <summary>
		/// Fixed at true, unlike Unity, where it is false in edit mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return false; } }
		/// <summary>
		/// Stays true even after RaiseFocus(false), unlike Unity, which follows the real focus.
		/// </summary>
		public static bool isFocused { get { return true; } }
		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}
		/// <summary>
		/// These identity values are fixed here, while Unity reads them from the player settings.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static string unityVersion { get { return "2019.4.0f1"; } }
		public static string identifier { get { return "com.standin.game"; } }
		public static string productName { get { return "Game"; } }
		public static string companyName { get { return "StandIn"; } }
		/// <summary>
		/// Fixed here, while Unity reports the operating system's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
		/// <summary>
		/// Fixed here, while Unity reports the current network state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		static string s_persistent;
		/// <summary>A real writable folder: $UNITY_STANDIN_DATA, else &lt;temp&gt;/unity-standin/persistent.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (s_persistent == null)
				{
					string root = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
					if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "unity-standin", "persistent");
					Directory.CreateDirectory(root);
					s_persistent = root;
				}
				return s_persistent;
			}
		}

		static string s_streaming;
		/// <summary>The app folder's StreamingAssets (created if absent).</summary>
		public static string streamingAssetsPath
		{
			get
			{
				if (s_streaming == null)
				{
					string p = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
					try { Directory.CreateDirectory(p); } catch (Exception) { }
					s_streaming = p;
				}
				return s_streaming;
			}
		}

		public static string temporaryCachePath
		{
			get { string p = Path.Combine(Path.GetTempPath(), "unity-standin", "cache"); Directory.CreateDirectory(p); return p; }
		}

		/// <summary>No browser here: the address is only logged.</summary>
		public static void OpenURL(string url) { Debug.Log("[Application.OpenURL] " + url); }

		/// <summary>Asks the player loop to stop after the current frame (OnApplicationQuit is sent then).</summary>
		public static void Quit() { StandIn.PlayerLoop.RequestQuit(); }
		/// <summary>
		/// The exit code is ignored here, unlike Unity, which ends the process with it.
		/// </summary>
		public static void Quit(int exitCode) { StandIn.PlayerLoop.RequestQuit(); }
	}

	public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	/// <summary>Frame clock, advanced by StandIn.PlayerLoop from the real clock.</summary>
	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedUnscaledTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		/// <summary>
		/// Equal to time here, unlike Unity, which restarts it when a scene loads.
		/// </summary>
		public static float timeSinceLevelLoad { get { return time; } }
		/// <summary>
		/// Not smoothed here, unlike Unity, which averages recent frame times.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static bool inFixedTimeStep { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
		internal static double RealNow { get { return s_clock.Elapsed.TotalSeconds; } }

		internal static void ResetClock()
		{
			time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = fixedUnscaledTime = 0f;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		/// <summary>
		/// Fixed at 96, while Unity reports the display's actual value.
		/// </summary>
		public static float dpi { get { return 96f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static bool fullScreen { get; set; }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		/// <summary>
		/// The new size reads back at once here, unlike Unity, where a resolution switch happens
		/// only when the current frame ends.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
	}

	public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

	/// <summary>Key/value store kept in persistentDataPath/PlayerPrefs.txt (one "kind\tkey\tvalue" line each, escaped).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values;
		static readonly object s_lock = new object();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null)
				{
					var d = new Dictionary<string, object>();
					try
					{
						if (File.Exists(FilePath))
						{
							foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
							{
								string[] p = line.Split('\t');
								if (p.Length != 3) continue;
								string key = Unescape(p[1]), val = Unescape(p[2]);
								var ci = System.Globalization.CultureInfo.InvariantCulture;
								if (p[0] == "i" && int.TryParse(val, System.Globalization.NumberStyles.Integer, ci, out int iv)) d[key] = iv;
								else if (p[0] == "f" && float.TryParse(val, System.Globalization.NumberStyles.Float, ci, out float fv)) d[key] = fv;
								else if (p[0] == "s") d[key] = val;
							}
						}
					}
					catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
					s_values = d;
				}
				return s_values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		public static void SetInt(string key, int value) { lock (s_lock) Values[key] = value; }
		public static void SetFloat(string key, float value) { lock (s_lock) Values[key] = value; }
		public static void SetString(string key, string value) { lock (s_lock) Values[key] = value ?? ""; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			lock (s_lock) return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			lock (s_lock) return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			lock (s_lock) return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}
		public static bool HasKey(string key) { lock (s_lock) return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { lock (s_lock) Values.Remove(key); }
		public static void DeleteAll() { lock (s_lock) Values.Clear(); }

		/// <summary>Writes all keys to disk (Unity also saves on quit).</summary>
		public static void Save()
		{
			lock (s_lock)
			{
				var sb = new StringBuilder();
				var ci = System.Globalization.CultureInfo.InvariantCulture;
				foreach (var kv in Values)
				{
					string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
					string val = kv.Value is float f ? f.ToString("R", ci) : Convert.ToString(kv.Value, ci);
					sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(val)).Append('\n');
				}
				// Kept as a text file here, unlike Unity, which uses the registry on Windows and a
				// plist on macOS.
				try { File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false)); }
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot write " + FilePath + ": " + e.Message); }
			}
		}

		/// <summary>Forgets the in-memory copy (tests); the next access reloads the file.</summary>
		internal static void ResetCache() { lock (s_lock) s_values = null; }
	}

	public static class SystemInfo
	{
		static string s_id;

		/// <summary>Stable per machine: /etc/machine-id when readable, else an id generated once and kept in persistentDataPath.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_id != null) return s_id;
				string id = null;
				try
				{
					foreach (string f in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
						if (File.Exists(f)) { id = File.ReadAllText(f).Trim(); if (id.Length > 0) break; }
				}
				catch (Exception) { id = null; }
				if (string.IsNullOrEmpty(id))
				{
					string file = Path.Combine(Application.persistentDataPath, "device-id.txt");
					try
					{
						if (File.Exists(file)) id = File.ReadAllText(file).Trim();
						if (string.IsNullOrEmpty(id)) { id = Guid.NewGuid().ToString("N"); File.WriteAllText(file, id); }
					}
					catch (Exception) { id = Guid.NewGuid().ToString("N"); }
				}
				s_id = id;
				return s_id;
			}
		}

		public static string deviceModel { get { return "StandIn PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "None"; } }
		/// <summary>
		/// Always 0 here, unlike Unity, which reports the video memory in megabytes.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
	}

	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
}
