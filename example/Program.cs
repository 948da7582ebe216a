// The host's part: what the Unity scene does (a GameObject carrying MILAREL.Main, or RobotManager for the
// load-test scene), run on the engine stand-in's player loop with the game-server stand-in beside it.
using System;
using System.Linq;
using Com.Communication;
using NetWork.Layer;
using UnityEngine;
using UnityEngine.StandIn;
using GameServerStub;

public static class Program
{
	public static int Main(string[] args)
	{
		bool robots = Array.IndexOf(args, "--robots") >= 0;
		GameServer server = null;
		ServerSettings settings;
		try
		{
			settings = ServerSettings.FromEnvironment();
		}
		catch (ArgumentException e)
		{
			Console.Error.WriteLine(e.Message);
			return 2;
		}
		if (Array.IndexOf(args, "--no-server") < 0)
		{
			server = new GameServer(settings);
			server.Start();
		}
		// The client's server address is the Editor platform's setting; point it at the settings' port and path
		// (with --no-server, another program's server).
		MILAREL.PlatformData.platformDatas[(int)PlatformId.Editor].serverUrl = settings.Url;
		RobotManager robotManager = null;
		if (robots)
		{
			robotManager = new GameObject("RobotManager").AddComponent<RobotManager>();
		}
		else
		{
			GameObject go = new GameObject("Main");
			go.SetActive(false);
			go.AddComponent<MILAREL.Main>().platformId = PlatformId.Editor;
			go.SetActive(true);
		}
		PlayerLoop.Run(Console.In, Console.Out);
		string[] robotNames = robotManager == null ? new string[0] : robotManager.robots.Select(r => r.name).ToArray();
		// The scene ends as the engine ends it on quit (OnDestroy stops each robot's thread).
		PlayerLoop.Reset();
		if (server != null)
		{
			foreach (string name in robotNames)
			{
				Console.WriteLine(ServerHolds(server, name));
			}
			server.Stop();
		}
		return 0;
	}

	/// <summary>What the server holds for a robot's account (logging in as it again): its coin and what its syncs added.</summary>
	static string ServerHolds(GameServer server, string authCode)
	{
		SCLogin login = (SCLogin)Ask(server, 20006, new CSLogin { activeCode = "0", authCode = authCode, platformUid = "editor", zoneID = 1 }, null);
		SCBeginGame game = (SCBeginGame)Ask(server, 20010, new CSBeginGame { accountUId = login.instAccount.id }, login.accountKey);
		return "server holds for " + authCode + ": coin " + game.instPlayerProps.First(p => p.propId == "coin").totalCount
			+ ", equips " + game.instEquips.Count(e => e.equipId.StartsWith("equipID"))
			+ ", goods " + game.instGoods.Count(g => g.goodId.StartsWith("goodId")) + " stacks of " + game.instGoods.Where(g => g.goodId.StartsWith("goodId")).Sum(g => (long)g.goodNum);
	}

	static object Ask(GameServer server, int msgId, ProtoBuf.IExtensible body, string accountKey)
	{
		return Packet.Decode(server.Answer(Packet.Encode(msgId, body), accountKey, null)).kBody;
	}
}
