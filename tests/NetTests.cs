/*
 * The network layer against the stand-in server: NetManager/HTTPManager post to a GameServer on a free loopback
 * port and the callbacks are pumped with NetTick, as GameApp does every fixed frame.
 */
using System;
using System.Threading;
using Com.Communication;
using GameServerStub;
using NetWork.Layer;
using Xunit;

public class NetTests
{
	/// <summary>Points NetManager at url (through the Editor platform setting) and builds it anew.</summary>
	static void UseServer(string url)
	{
		MILAREL.PlatformData.platformDatas[(int)PlatformId.Editor].serverUrl = url;
		NetManager.Release();
	}

	/// <summary>Sends one message and ticks until its callback has run.</summary>
	static (Packet packet, bool ok) Call(int msgId, ProtoBuf.IExtensible body)
	{
		Packet packet = null;
		bool ok = false;
		bool done = false;
		// SendHttp must accept the message and httpManager.sending must then be true, so a send
		// that never started fails here instead of after the wait loop.
		Assert.True(NetManager.Instance.SendHttp(msgId, body, (p, success) => { packet = p; ok = success; done = true; }, false));
		Assert.True(NetManager.Instance.httpManager.sending);
		// Polls up to 1000 times with 10 ms sleeps, about ten seconds in all; each NetTick(0)
		// pumps pending callbacks on this thread, as GameApp does each fixed frame.
		for (int i = 0; i < 1000 && !done; i++)
		{
			Thread.Sleep(10);
			NetManager.Instance.NetTick(0);
		}
		Assert.True(done, "no callback for " + msgId);
		// Once the callback has run, sending must be cleared, so the next Call starts from an idle
		// httpManager.
		Assert.False(NetManager.Instance.httpManager.sending);
		return (packet, ok);
	}

	static T Reply<T>(int msgId, ProtoBuf.IExtensible body) where T : class
	{
		var (packet, ok) = Call(msgId, body);
		// On failure the body is read as an ErrorMessage for the assertion text; the ?. leaves the
		// text empty for any other body.
		Assert.True(ok, msgId + " failed: " + ((packet.kBody as ErrorMessage)?.msg));
		// Assert.IsType both checks the body's type and casts it to T for the caller.
		return Assert.IsType<T>(packet.kBody);
	}

	[Fact]
	public void VersionLoginBeginGameAndSync()
	{
		GameServer server = new GameServer(GameFixture.FreePort(), "/xzxdweb/entry/");
		server.Start();
		string oldUrl = MILAREL.PlatformData.platformDatas[0].serverUrl;
		try
		{
			UseServer(server.Url);
			SCCheckVersion version = Reply<SCCheckVersion>(OpDefine.CSCheckVersion, new CSCheckVersion { appVersion = 1, channelId = "android" });
			Assert.Contains(version.configData, c => c.name == "encry_code");
			Assert.Contains(version.configData, c => c.name == "dict_version");
			Assert.Contains(version.zoneInfos, z => z.zoneId == "1" && z.zoneState == "1");

			SCLogin login = Reply<SCLogin>(OpDefine.CSLogin, new CSLogin { platformUid = "tester", authCode = "secret", zoneID = 1 });
			Assert.False(string.IsNullOrEmpty(login.accountKey));
			// The login's key and zone go into PacketBundle's statics before CSBeginGame, the next
			// request sent.
			PacketBundle.m_sAccountLoginKey = login.accountKey;
			PacketBundle.m_nServerID = login.zoneID;

			SCBeginGame begin = Reply<SCBeginGame>(OpDefine.CSBeginGame, new CSBeginGame { accountUId = login.instAccount.id });
			PacketBundle.m_lPlayerID = begin.instPlayer.id;
			PacketBundle.m_sPlayerKey = begin.playerKey;
			Assert.Contains(begin.instPlayerProps, p => p.propId == "coin");
			Assert.NotEmpty(begin.instChapters);
			Assert.NotEmpty(begin.instPlayerShops);
			Assert.NotEmpty(begin.instTasks);
			Assert.Contains(begin.instConfig, c => c.name == "open_zhaomu" && c.info == "open");
			Assert.Equal(string.Empty, begin.instPlayer.mainHeroId);

			// Adds: a hero (with its skills), an equip, a good stack; an update of a prop.
			CSSyncInstData add = new CSSyncInstData();
			add.addHeros.Add("hero-1");
			add.addEquips.Add("3001");
			add.addGoods.Add(new AddGoodData { goodId = "107", num = 5 });
			// The coin prop comes from the begin reply and is changed in place, so the sync sends
			// the whole prop with totalCount 500.
			PBInstPlayerProp coin = begin.instPlayerProps.Find(p => p.propId == "coin");
			coin.totalCount = 500;
			add.updateInstPlayerProps.Add(coin);
			SCSyncInstData added = Reply<SCSyncInstData>(OpDefine.CSSyncInstData, add);
			PBInstHero hero = Assert.Single(added.addInstHeros);
			Assert.True(hero.id > 0);
			Assert.NotEmpty(added.addInstSkills);
			Assert.All(added.addInstSkills, s => Assert.Equal(hero.id, s.heroUid));
			PBInstEquip equip = Assert.Single(added.addInstEquips);
			Assert.Equal("3001", equip.equipId);
			Assert.Equal(5, Assert.Single(added.addInstGoods).goodNum);
			Assert.Equal(500, Assert.Single(added.updateInstPlayerProps).totalCount);

			// The same good joins its stack; deletes are applied and echoed.
			CSSyncInstData change = new CSSyncInstData();
			change.addGoods.Add(new AddGoodData { goodId = "107", num = 3 });
			change.deleteEquips.Add(equip.id);
			change.deleteHeros.Add(hero.id);
			SCSyncInstData changed = Reply<SCSyncInstData>(OpDefine.CSSyncInstData, change);
			// Same goodId 107: the 5 from the first sync plus 3 gives a stack of 8, reported as an
			// update and not as a new good.
			Assert.Equal(8, Assert.Single(changed.updateInstGoods).goodNum);
			Assert.Empty(changed.addInstGoods);
			Assert.Equal(equip.id, Assert.Single(changed.deleteEquips));
			Assert.Equal(hero.id, Assert.Single(changed.deleteHeros));
			// Deleting the hero also removes its skills, so there are as many skill deletes as
			// skills added with it.
			Assert.Equal(added.addInstSkills.Count, changed.deleteSkills.Count);

			// Deleting what is gone is refused through the failure path.
			var (packet, ok) = Call(OpDefine.CSSyncInstData, change);
			Assert.False(ok);
			Assert.IsType<ErrorMessage>(packet.kBody);
		}
		finally
		{
			// Runs even when an assertion threw, so the server is stopped and NetManager is
			// rebuilt against the saved url.
			server.Stop();
			UseServer(oldUrl);
		}
	}

	[Fact]
	public void ServerDownGivesFailure()
	{
		string oldUrl = MILAREL.PlatformData.platformDatas[0].serverUrl;
		try
		{
			// A fresh free port with no server listening: the send must still end in the callback,
			// with ok false and an ErrorMessage body, and not hang.
			UseServer("http://127.0.0.1:" + GameFixture.FreePort() + "/xzxdweb/entry/");
			var (packet, ok) = Call(OpDefine.CSCheckVersion, new CSCheckVersion());
			Assert.False(ok);
			Assert.IsType<ErrorMessage>(packet.kBody);
		}
		finally
		{
			UseServer(oldUrl);
		}
	}
}
