/*
 * The battle jobs (J04-J17) as a player drives them from the main hub: the idle chapter battle and its boss,
 * change of chapter and boss sweep, the offline reward, the copies that play in the secret-realm view, PVP and
 * rankings. Each test starts its own player on the shared game (GameFixture) and checks the player's records
 * after the in-process server's echo.
 */
using System;
using System.Linq;
using Com.Communication;
using Grow;
using MILAREL.UI;
using View;
using Xunit;

[Collection("Game")]
public partial class BattleJobTests
{
	const string Battle = "UIPageManager/MainPage/subPageTrans/MainBattleSubPage/";
	readonly GameFixture game;

	public BattleJobTests(GameFixture game)
	{
		this.game = game;
	}

	static GrowFullPlayer Player
	{
		get { return GrowFun.Ins.growFullPlayer; }
	}

	static PBInstChapter Chapter(string id)
	{
		return Player.GetGrowChapter(id).instChapter;
	}

	void Click(string path)
	{
		Assert.Equal("", game.Run("click " + path));
		game.Frames(0.2f);
	}

	/// <summary>Answers yes on the message box that shows text (a level-up box may stand before it).</summary>
	void Yes(string text)
	{
		Assert.True(game.WaitFor(() => game.Show().Contains(text), 5), "no box " + text);
		UIMessageBox[] boxes = UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>();
		int i = Array.FindIndex(boxes, b => b.content.text.Contains(text));
		Click("UIBoxManager/UIMessageBox" + (i > 0 ? "#" + i : "") + "/yesBtn");
	}

	/// <summary>Leaves pages an earlier test left open, then enters the hub as account.</summary>
	void Enter(string account)
	{
		if (game.CurPage != null && !(game.CurPage is MainPage) && !(game.CurPage is LoginPage))
		{
			UIPageManager.Instance.ClosePagesRetainBottom();
		}
		game.EnterHub(account);
	}

	/// <summary>Shows the battle view, asks for the chapter boss and reads its story through; true once the boss is beaten.</summary>
	bool BeatChapterBoss()
	{
		int chapter = Player.instPlayer.chapterId;
		Click("UIPageManager/MainPage/battleBtn");
		Click(Battle + "battleBossBtn");
		while (game.CurPage is StoryPage)
		{
			Click("UIPageManager/StoryPage/netxBtn");
		}
		return game.WaitFor(() => Player.instPlayer.unlockedchapterId > chapter, 60);
	}

	/// <summary>Raises the player's level by a sync as the level-up would send it (the level-gated copies need it).</summary>
	void SetLevel(int level)
	{
		PBInstPlayer player = ProtoBuf.Serializer.DeepClone(Player.instPlayer);
		player.level = level;
		bool done = false;
		GrowNet.PushSyncInstData(new CSSyncInstData { updateInstPlayer = player }, GrowNet.CSMessageType.eat_ohter_hero_exp, (bool ok) => done = ok);
		Assert.True(game.WaitFor(() => done, 10));
		while (UIPageManager.Instance.CurPage is not MainPage && game.Show().Contains("noBtn"))
		{
			Click("UIBoxManager/UIMessageBox/noBtn");
		}
	}

	// J04: the idle battle fights on its own and each win reaches the player by sync 81; the boss opens the next chapter.
	[Fact]
	public void IdleBattleWinsSyncAndBossUnlocksNextChapter()
	{
		Enter("battle-j04");
		long coin = Player.coin;
		Click("UIPageManager/MainPage/battleBtn");
		Assert.True(game.WaitFor(() => Player.coin > coin, 40), "no idle win synced");
		Assert.True(Player.instPlayerProps["kill_enmey_count"].instPlayerProp.totalCount > 0);
		Assert.Contains("战斗胜利", game.Show());

		long ruby = Player.ruby;
		Assert.True(BeatChapterBoss(), "boss not beaten");
		Assert.Equal(1002, Player.instPlayer.chapterId);
		Assert.Equal(1002, Player.instPlayer.unlockedchapterId);
		Assert.Equal(1, Chapter("1001").battlePassNum);
		Assert.Equal(ruby + 50, Player.ruby);
	}

	// J04 rule: a boss already queued is not queued twice.
	[Fact]
	public void BossIsQueuedOnce()
	{
		Enter("battle-j04b");
		Click("UIPageManager/MainPage/battleBtn");
		ViewManager normal = StageMainManager.Instance.normalManager;
		Assert.True(game.WaitFor(() => normal.controller.CurrStateType == ViewState.Searching, 30));
		Click(Battle + "battleBossBtn");
		while (game.CurPage is StoryPage)
		{
			Click("UIPageManager/StoryPage/netxBtn");
		}
		if (normal.GetRequestCopyCount() == 1)
		{
			Click(Battle + "battleBossBtn");
			Assert.Equal(1, normal.GetRequestCopyCount());
		}
	}

	// J05: sweep a beaten boss (ruby, attempts, reward page), a boss not yet beaten is refused, change chapter.
	[Fact]
	public void SweepBossAndChangeChapter()
	{
		Enter("battle-j05");
		Assert.True(BeatChapterBoss(), "boss not beaten");
		Click(Battle + "exchangeBtn");
		Click("UIPageManager/ExchangeNormalScenePage/grid/chapterItem(Clone)/btnExchange");
		Assert.True(game.WaitFor(() => game.Show().Contains("chpaterName \"黑风寨\""), 5));
		Click("UIPageManager/ExchangeNormalChapterPage/grid/chapterItem(Clone)/btn");
		Assert.True(game.WaitFor(() => Player.instPlayer.chapterId == 1001, 10), "chapter not changed");
		Assert.True(game.CurPage is MainPage);

		long ruby = Player.ruby;
		Click(Battle + "saodangBossBtn");
		Click("UIPageManager/ExchangeNormalScenePage/grid/chapterItem(Clone)/btnQuickBattle");
		Assert.True(game.WaitFor(() => game.Show().Contains("黑风寨·首领"), 5));
		Click("UIPageManager/ChapterBossCopyPage/grid/copyItem(Clone)/btn");
		Assert.True(game.WaitFor(() => Chapter("1001").battleNum == 1, 10), "no sweep");
		Assert.Equal(ruby - 5, Player.ruby);
		Assert.Equal(2, Chapter("1001").battlePassNum);
		Assert.Equal(1, Player.instPlayerProps["boss_copy_count"].instPlayerProp.totalCount);
		Assert.Contains("剩余次数:4", game.Show());

		// chapter 1002 is not beaten yet
		Click("UIPageManager/ChapterBossCopyPage/grid/copyItem(Clone)#1/btn");
		game.Frames(1);
		Assert.Equal(0, Chapter("1002").battleNum);
	}

	// J05 rules: attempts run out, one reset (VIP 0) for 20 ruby, then a second reset is refused.
	[Fact]
	public void BossSweepAttemptsAndReset()
	{
		Enter("battle-j05b");
		Assert.True(BeatChapterBoss(), "boss not beaten");
		Click(Battle + "saodangBossBtn");
		Click("UIPageManager/ExchangeNormalScenePage/grid/chapterItem(Clone)/btnQuickBattle");
		Assert.True(game.WaitFor(() => game.Show().Contains("青石村·首领"), 5));
		string item = "UIPageManager/ChapterBossCopyPage/grid/copyItem(Clone)/btn";
		for (int i = 1; i <= 5; i++)
		{
			Click(item);
			int n = i;
			Assert.True(game.WaitFor(() => Chapter("1001").battleNum == n, 10));
		}
		long ruby = Player.ruby;
		Click(item);
		Yes("是否花费灵石20重置");
		Assert.True(game.WaitFor(() => Chapter("1001").battleResetCount == 1, 10), "no reset\n" + game.Show());
		Assert.Equal(0, Chapter("1001").battleNum);
		Assert.Equal(ruby - 20, Player.ruby);
	}

	// J06: back after time away, the server counts the fights missed and TimeRewardPage shows them with their drops.
	[Fact]
	public void OfflineRewardAfterTimeAway()
	{
		Enter("battle-j06");
		long coin = Player.coin;
		int seconds = game.server.settings.offlineBattleSeconds;
		game.server.settings.offlineBattleSeconds = 1;
		try
		{
			Click("UIPageManager/MainPage/topCtrl/clickMenuBtn");
			Assert.True(game.WaitFor(() => game.CurPage is SettingPage, 5));
			Click("UIPageManager/SettingPage/returnLoginBtn");
			Assert.True(game.WaitFor(() => game.CurPage is LoginPage, 15));
			game.Frames(3);
			Enter("battle-j06");
			Assert.True(game.WaitFor(() => game.CurPage is TimeRewardPage, 15), "no TimeRewardPage\n" + game.Show());
		}
		finally
		{
			game.server.settings.offlineBattleSeconds = seconds;
		}
		string screen = game.Show();
		Assert.Contains("经历战斗次数：", screen);
		Assert.Contains("金币X", screen);
		Assert.True(Player.coin > coin);
		Click("UIPageManager/TimeRewardPage/closeBtn");
		Assert.True(game.WaitFor(() => game.CurPage is MainPage, 5));
	}

	// J07/J08: tianyuan is refused under its level, then fought in the secret-realm view; its result panel continues.
	[Fact]
	public void TianyuanFightsInSecretRealm()
	{
		Enter("battle-j08");
		Click("UIPageManager/MainPage/funBtn");
		Click("UIPageManager/MainPage/subPageTrans/MainFunSubPage/tianyuanCopyBtn");
		Assert.True(game.WaitFor(() => game.CurPage is ChapterTianYuanPage, 5));
		string btn = "UIPageManager/ChapterTianYuanPage/grid/copyItem(Clone)/btn";
		Click(btn);
		game.Frames(1);
		Assert.Equal(0, Chapter("1101").battleNum);

		SetLevel(5);
		Click(btn);
		Assert.True(game.WaitFor(() => Chapter("1101").battleNum == 1, 10), "no battle sent");
		Assert.Equal(1, Player.instPlayerProps["tianyuan_copy_count"].instPlayerProp.totalCount);
		ViewManager mijing = StageMainManager.Instance.mijingManager;
		Assert.True(game.WaitFor(() => game.Show().Contains("resultDescText"), 60), "no result");
		Assert.True(game.WaitFor(() => game.Show().Contains("继续挑战"), 10));
		Click("UIPageManager/MainPage/subPageTrans/MainMiJingSubPage/resultObject/onGoonBtn");
		Assert.True(game.WaitFor(() => Chapter("1101").battleNum == 2, 10), "continue did not start the next fight");
	}
}
