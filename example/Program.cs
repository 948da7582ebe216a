// The host's part: what the Unity scene does (a GameObject carrying MILAREL.Main, or RobotManager for the
// load-test scene), run on the engine stand-in's player loop with the game-server stand-in beside it.
using System;
using UnityEngine;
using UnityEngine.StandIn;
using GameServerStub;

public static class Program
{
	public static int Main(string[] args)
	{
		bool robots = Array.IndexOf(args, "--robots") >= 0;
		GameServer server = null;
		if (Array.IndexOf(args, "--no-server") < 0)
		{
			server = new GameServer(ServerSettings.FromEnvironment());
			server.Start();
			// The client's server address is the Editor platform's setting; point it at the port the stand-in took.
			MILAREL.PlatformData.platformDatas[(int)PlatformId.Editor].serverUrl = server.Url;
		}
		if (robots)
		{
			new GameObject("RobotManager").AddComponent<RobotManager>();
		}
		else
		{
			GameObject go = new GameObject("Main");
			go.SetActive(false);
			go.AddComponent<MILAREL.Main>().platformId = PlatformId.Editor;
			go.SetActive(true);
		}
		PlayerLoop.Run(Console.In, Console.Out);
		if (server != null)
		{
			server.Stop();
		}
		return 0;
	}
}
