/*
 * The load-test scene: a RobotManager on the engine stand-in, its robots against a game-server stand-in on the
 * address Robot.cs names (127.0.0.1:10008).
 */
using System;
using System.Linq;
using Com.Communication;
using GameServerStub;
using NetWork.Layer;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

// Its own scene: not beside the game's Main, whose log handler would take the robots' teardown for a fatal error.
[Collection("Robots")]
public class RobotTests
{
	[Fact]
	public void RobotsLogInAndTheirSyncsReachTheirOwnPlayers()
	{
		PlayerLoop.Reset();
		GameServer server = new GameServer(new ServerSettings());
		server.Start();
		RobotManager manager = new GameObject("RobotManager").AddComponent<RobotManager>();
		int successes = 0;
		Application.LogCallback count = (condition, stack, type) => { if (condition.EndsWith("sync success")) successes++; };
		Application.logMessageReceived += count;
		try
		{
			double end = Environment.TickCount64 + 15000;
			while ((manager.robots.Count == 0 || !manager.robots.All(r => r.enterGame) || successes < 4) && Environment.TickCount64 < end)
				PlayerLoop.Step();
			Assert.True(successes >= 4, "sync successes: " + successes);
			Assert.All(manager.robots, r => Assert.False(r.syncError));
			foreach (Robot robot in manager.robots)
			{
				// What the server holds for this robot's own player: its first sync's coin, equip and goods.
				SCLogin login = (SCLogin)Ask(server, 20006, new CSLogin { activeCode = "0", authCode = robot.name, platformUid = "editor", zoneID = 1 }, null);
				SCBeginGame game = (SCBeginGame)Ask(server, 20010, new CSBeginGame { accountUId = login.instAccount.id }, login.accountKey);
				Assert.True(game.instPlayerProps.First(p => p.propId == "coin").totalCount >= 1);
				Assert.Single(game.instEquips, e => e.equipId == "equipID0");
				Assert.Equal(999, game.instGoods.Single(g => g.goodId == "goodId1000").goodNum);
			}
		}
		finally
		{
			Application.logMessageReceived -= count;
			foreach (Robot robot in manager.robots)
				UnityEngine.Object.Destroy(robot.gameObject);
			UnityEngine.Object.Destroy(manager.gameObject);
			PlayerLoop.Reset();
			server.Stop();
		}
	}

	static object Ask(GameServer server, int msgId, ProtoBuf.IExtensible body, string accountKey)
	{
		return Packet.Decode(server.Answer(Packet.Encode(msgId, body), accountKey, null)).kBody;
	}
}
