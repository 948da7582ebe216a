/*
 * The game as the scene runs it, shared by the tests of the "Game" collection: the engine stand-in's loop, the
 * game-server stand-in on a free loopback port, PlayerPrefs in a temp folder of this run, and a GameObject
 * carrying MILAREL.Main. Use it by [Collection("Game")] and a constructor taking GameFixture.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServerStub;
using MILAREL;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// The game's singletons (GrowFun.Ins, DictDataManager, UIPageManager, NetManager, the player loop) are process-wide:
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameFixture : IDisposable
{
	public readonly GameServer server;
	public readonly string dataDir;
	/// <summary>Every exception logged while the fixture lives (the game turns each into an error box and a return to login).</summary>
	public readonly System.Collections.Generic.List<string> exceptions = new System.Collections.Generic.List<string>();

	public GameFixture()
	{
		dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", dataDir);
		Environment.SetEnvironmentVariable("UNITY_STANDIN_QUIET", "1");
		Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Exception) exceptions.Add(text + "\n" + stack); };
		UIPageManager.Release();
		UIBoxManager.Release();
		PlayerLoop.Reset();
		server = new GameServer(new ServerSettings { port = FreePort() });
		server.Start();
		PlatformData.platformDatas[(int)PlatformId.Editor].serverUrl = server.Url;
		NetManager.Release();
		GameObject go = new GameObject("Main");
		go.SetActive(false);
		go.AddComponent<Main>().platformId = PlatformId.Editor;
		go.SetActive(true);
	}

	/// <summary>The command path of an object on screen: names from its root, Name#n among same-named active siblings.</summary>
	public static string PathOf(GameObject go)
	{
		List<string> parts = new List<string>();
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			int n = 0;
			if (t.parent != null)
			{
				for (int i = 0; i < t.parent.childCount; i++)
				{
					Transform s = t.parent.GetChild(i);
					if (s == t)
						break;
					if (s.name == t.name && s.gameObject.activeInHierarchy)
						n++;
				}
			}
			parts.Insert(0, n == 0 ? t.name : t.name + "#" + n);
		}
		return string.Join("/", parts);
	}

	public static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>Runs frames for that many seconds.</summary>
	public void Frames(float seconds)
	{
		PlayerLoop.RunFor(seconds);
	}

	/// <summary>Runs one typed command (show, click, type, toggle) and returns what it printed.</summary>
	public string Run(string command)
	{
		StringWriter output = new StringWriter();
		Assert.True(Commands.Execute(command, output), "unknown command: " + command);
		return output.ToString();
	}

	/// <summary>The screen as `show` prints it.</summary>
	public string Show()
	{
		return Run("show");
	}

	/// <summary>Runs frames until cond holds (true) or the seconds are over (false).</summary>
	public bool WaitFor(Func<bool> cond, float seconds)
	{
		double end = Environment.TickCount64 + seconds * 1000;
		while (!cond())
		{
			if (Environment.TickCount64 > end)
				return false;
			PlayerLoop.Step();
		}
		return true;
	}

	/// <summary>The current page of the page stack, or null.</summary>
	public UIPage CurPage
	{
		get { return UIPageManager.Instance.CurPage; }
	}

	/// <summary>
	/// Logs account in through the login page (returning to login from the settings page first if needed) and,
	/// for a new player, creates the character on the create-player page: ends on the main hub. True when it
	/// created the player.
	/// </summary>
	public bool EnterHub(string account)
	{
		if (!(CurPage is LoginPage))
		{
			if (CurPage is MainPage)
			{
				Assert.Equal("", Run("click UIPageManager/MainPage/topCtrl/clickMenuBtn"));
				Assert.True(WaitFor(() => CurPage is SettingPage, 5), "no settings page\n" + Show());
				Assert.Equal("", Run("click UIPageManager/SettingPage/returnLoginBtn"));
			}
			Assert.True(WaitFor(() => CurPage is LoginPage, 15), "no login page\n" + Show());
		}
		LoginPage login = (LoginPage)CurPage;
		Assert.True(WaitFor(() => login.loginPanel.activeSelf && Run("show").Contains("loginBtn"), 15), "login page not ready\n" + Show());
		Assert.Equal("", Run("type UIPageManager/LoginPage/idInput " + account));
		Assert.Equal("", Run("click UIPageManager/LoginPage/loginBtn"));
		Assert.True(WaitFor(() => CurPage is MainPage || CurPage is SettingNewPlayer, 15), "no hub or create-player page after login\n" + Show());
		bool created = CurPage is SettingNewPlayer;
		if (created)
		{
			Frames(0.5f);
			Assert.Equal("", Run("click UIPageManager/SettingNewPlayer/randomBtn"));
			Assert.Equal("", Run("click UIPageManager/SettingNewPlayer/beginBtn"));
			Assert.True(WaitFor(() => Run("show").Contains("yesBtn"), 5), "no confirm box\n" + Show());
			Assert.Equal("", Run("click UIBoxManager/UIMessageBox/yesBtn"));
			Assert.True(WaitFor(() => CurPage is MainPage, 15), "no hub after creating the player\n" + Show() + string.Join("\n", exceptions));
		}
		Frames(1f);
		return created;
	}

	public void Dispose()
	{
		server.Stop();
		PlayerLoop.Reset();
		try { Directory.Delete(dataDir, true); } catch (Exception) { }
	}
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<GameFixture>
{
}
