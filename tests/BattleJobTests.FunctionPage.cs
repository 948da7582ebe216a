/*
 * The battle jobs J09-J17 from the hub's function page: the difficulty and trial towers, the hero and girl
 * collection copies, the quiz, world and tianji bosses, PVP, rankings and a spar.
 */
using System;
using System.IO;
using System.Linq;
using Com.Communication;
using Grow;
using MILAREL.UI;
using View;
using Xunit;
using static GameFixture;

// One class with BattleJobTests.cs, whose constructor and helpers (Enter, Click, Yes, SetLevel, Chapter) it uses.
public partial class BattleJobTests
{
	const string Fun = "UIPageManager/MainPage/subPageTrans/MainFunSubPage/";

	static long Count(string prop)
	{
		return Player.instPlayerProps[prop].instPlayerProp.totalCount;
	}

	/// <summary>Opens a page from the hub's function page.</summary>
	void OpenFun(string btn)
	{
		Click("UIPageManager/MainPage/funBtn");
		Click(Fun + btn);
		game.Frames(0.5f);
	}

	/// <summary>Waits for the secret-realm fight's result panel.</summary>
	void WaitResult()
	{
		Assert.True(game.WaitFor(() => game.Show().Contains("resultDescText"), 60), "no result\n" + game.Show());
	}

	// J09: the difficulty tower refuses under its level, then fights in the secret realm; its sweep wants ruby.
	[Fact]
	public void PataDiffBattleAndSweep()
	{
		Enter("b2-j09");
		OpenFun("pataDiffBtn");
		string item = "UIPageManager/ChapterPataDiffPage/grid/copyItem(Clone)/";
		string name = game.Show().Split("copyName \"")[1].Split('"')[0];
		string id = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.normal_pata).First(c => c.name == name).id;
		Click(item + "btn");
		Assert.Equal(0, Chapter(id).battleNum);
		SetLevel(30);
		Click(item + "btn");
		Assert.True(game.WaitFor(() => Chapter(id).battleNum == 1, 10), "no battle sent");
		Assert.True(game.WaitFor(() => Chapter(id).battlePassNum == 1, 60), "no win\n" + game.Show());
		UIPageManager.Instance.ClosePagesRetainBottom();
		OpenFun("pataDiffBtn");
		Assert.Contains("剩余次数:2", game.Show());
		// a new player has no ruby for the sweep
		Assert.Equal(0, Player.ruby);
		Click(item + "saodang");
		Assert.Contains("灵石不足", game.Show());
		game.Frames(1);
		Assert.Equal(1, Chapter(id).battleNum);
	}

	// J10: the trial tower fights its first floor in the secret realm (a new player's hero loses it: progress stays).
	[Fact]
	public void ShilianBattleAdvancesFloor()
	{
		Enter("b2-j10");
		OpenFun("shilianBtn");
		Click("UIPageManager/ChapterLayerPage/battleBtn");
		Assert.Equal(0, Count("shilian_copy_count"));
		SetLevel(30);
		Click("UIPageManager/ChapterLayerPage/battleBtn");
		Assert.True(game.WaitFor(() => Count("shilian_copy_count") == 1, 10), "no battle sent\n" + game.Show());
		Assert.True(game.WaitFor(() => game.Show().Contains("试炼塔第1层"), 60), "no result\n" + game.Show());
		Assert.Equal(0, Chapter("1301").copyOrder);
	}

	// J11: pick the day's hero-collection copy (fixed for the day), then fight it.
	[Fact]
	public void HeroCollectionSelectAndBattle()
	{
		Enter("b2-j11");
		SetLevel(30);
		OpenFun("heroCollectionBtn");
		Assert.NotEmpty(Player.instPlayerProps["current_hero_collection_copy_ids"].instPlayerProp.dayliVal);
		Click("UIPageManager/ChapterHeroCollectionPage/heroSelectPart/items_1/checkDetail");
		Yes("选择后当天不能再次更换");
		ChapterHeroCollectionPage page = (ChapterHeroCollectionPage)game.CurPage;
		Assert.True(game.WaitFor(() => page.heroCollectionPart.gameObject.activeSelf, 10), "no battle part\n" + game.Show());
		Click("UIPageManager/ChapterHeroCollectionPage/heroCollectionPart/battleBtn");
		Assert.True(game.WaitFor(() => Chapter("1401").battleNum == 1, 10), "no battle sent\n" + game.Show());
		Assert.Equal(1, Count("hero_collection_copy_count"));
		WaitResult();
	}

	// J12: the girl-collection copy fights in the secret realm and its win moves the progress on.
	[Fact]
	public void GirlCollectionBattle()
	{
		Enter("b2-j12");
		OpenFun("girlCollectionBtn");
		Click("UIPageManager/ChapterGirlCollectionPage/battleBtn");
		Assert.Equal(0, Count("girl_collection_copy_count"));
		SetLevel(30);
		Click("UIPageManager/ChapterGirlCollectionPage/battleBtn");
		Assert.True(game.WaitFor(() => Count("girl_collection_copy_count") == 1, 10), "no battle sent\n" + game.Show());
		Assert.True(game.WaitFor(() => Chapter("1501").copyOrder >= 1, 60), "no win\n" + game.Show());
	}

	/// <summary>Opens the fun-play page on a tab as the secret realm's continue does.</summary>
	void OpenSimpleGame(int tab)
	{
		UIPageManager.Instance.OpenPage("PlaySimpleGamePage", "openIndex=" + tab);
		game.Frames(1);
	}

	// J14: the world boss is refused under its level, then fought; its HP is kept in world_boss_battle_list; buying an attempt stays within VIP.
	[Fact]
	public void WorldBossFightKeepsHp()
	{
		Enter("b2-j14");
		OpenSimpleGame(1);
		string ctrl = PathOf(((PlaySimpleGamePage)game.CurPage).worldBossSubCtrl.gameObject) + "/";
		Click(ctrl + "advanceBtn");
		Assert.Equal(0, Chapter("1601").battleNum);
		UIPageManager.Instance.ClosePagesRetainBottom();
		SetLevel(30);
		OpenSimpleGame(1);
		Click(ctrl + "advanceBtn");
		Assert.True(game.WaitFor(() => Chapter("1601").battleNum == 1, 10), "no battle sent\n" + game.Show());
		WaitResult();
		Assert.True(game.WaitFor(() => !string.IsNullOrEmpty(Player.instPlayerProps["world_boss_battle_list"].instPlayerProp.dayliVal), 10), "boss HP not saved");
		// kept on the table's hp scale, which the next fight's start divides by: below full after a hit
		DictChapterEnemy.Model boss = DictDataManager.Instance.dictChapterEnemy.GetModel(DictDataManager.Instance.dictChapterCopy.GetModel("1601001").enemy_id[0]);
		Assert.InRange(Player.growSimplePlayer.daily_battle_boss_dict["1601001"], 0, boss.hp - 1);
		UIPageManager.Instance.ClosePagesRetainBottom();
		OpenSimpleGame(1);
		long ruby = Player.ruby;
		Click(ctrl + "buyCountBtn");
		game.Frames(0.5f);
		string screen = game.Show();
		if (Player.growSimplePlayer.currentVipModel.buy_world_boss_count == 0)
		{
			Assert.Contains("购买次数达到上限", screen);
		}
		Assert.Equal(ruby, Player.ruby);
	}

	// J15: the tianji boss fights with its own formation; a new player's is empty, so the battle asks to change it.
	[Fact]
	public void TianjiBossNeedsItsFormation()
	{
		Enter("b2-j15");
		SetLevel(30);
		OpenSimpleGame(2);
		string ctrl = PathOf(((PlaySimpleGamePage)game.CurPage).tianjiBossSubCtrl.gameObject) + "/";
		Click(ctrl + "battleBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("无上阵英雄，无法继续挑战，请更换阵型"), 5), game.Show());
		Assert.Equal(0, Chapter("1701").battleNum);
	}

	/// <summary>On the open tianji formation page: takes off one hero, drops another on a free slot, closes it (N(62)).</summary>
	void SwapTianjiHero(string off, string on)
	{
		SetFormationPage page = UIPageManager.Instance.GetPage<SetFormationPage>();
		if (off != null)
		{
			page.setHeroEmptyCtrl.onCancle(off);
		}
		page.heroCollectCtrl.onPointerDown(DictDataManager.Instance.dictHeroHero.GetModel(on), UnityEngine.Vector2.zero);
		page.setHeroPosCtrl.onDrop(page.setHeroPosCtrl.pool.items.Find(d => string.IsNullOrEmpty(d.heroId)));
		page.BeforeClose();
		Assert.True(game.WaitFor(() => UIPageManager.Instance.GetPage<SetFormationPage>() == null, 10), "formation not saved");
	}

	/// <summary>Waits for the tianji fight's result, then continues back to the tianji view.</summary>
	string TianjiResult(string list)
	{
		Assert.True(game.WaitFor(() => TianjiList() != list, 60), "no result\n" + game.Show());
		game.Frames(1);
		string result = game.Show().Split("resultDescText \"")[1].Split('"')[0];
		Click("UIPageManager/MainPage/subPageTrans/MainMiJingSubPage/resultObject/onGoonBtn");
		Assert.True(game.WaitFor(() => game.CurPage is PlaySimpleGamePage, 5), "not back\n" + game.Show());
		return result;
	}

	static string TianjiList()
	{
		return Player.instPlayerProps["tianji_boss_battle_list"].instPlayerProp.propVal;
	}

	// J15: a win moves to the next foe and keeps the hero's HP; a hero that falls must be swapped out; the foe keeps its HP; reset starts over.
	[Fact]
	public void TianjiBossFightSwapAndReset()
	{
		Enter("b2-j15b");
		SetLevel(30);
		UpdateData ud = new UpdateData();
		ud.AddHero("hero-3", 1);
		bool done = false;
		GrowNet.PushSyncInstData(ud.ToNetData(), GrowNet.CSMessageType.Normal, (bool ok) => done = ok);
		Assert.True(game.WaitFor(() => done, 10));
		OpenSimpleGame(2);
		TIanjiBossSubCtrl ctrl = ((PlaySimpleGamePage)game.CurPage).tianjiBossSubCtrl;
		string path = PathOf(ctrl.gameObject) + "/";
		Click(path + "exchangeBtn");
		SwapTianjiHero(null, "hero-3");

		Click(path + "battleBtn");
		Assert.Equal("战斗胜利-天机第1阵", TianjiResult(""));
		Assert.Equal(1, Chapter("1701").copyOrder);
		double hp = Player.growSimplePlayer.tianji_battle_boss_dict["player_hero_idhero-3"];
		Assert.InRange(hp, 0.01, 0.99);
		Assert.Equal((float)hp, ctrl.players[0].hpSlider.value);

		// the hurt hero loses the second fight; the foe keeps what it lost
		Click(path + "battleBtn");
		Assert.Equal("战斗失败-天机第2阵", TianjiResult(TianjiList()));
		Assert.Equal(0, Player.growSimplePlayer.tianji_battle_boss_dict["player_hero_idhero-3"]);
		double foe = Player.growSimplePlayer.tianji_battle_boss_dict["enemy_pos0"];
		Assert.InRange(foe, 0.01, 0.99);
		Assert.Equal((float)foe, ctrl.enemys[0].hpSlider.value);

		Click(path + "battleBtn");
		Yes("已阵亡角色无法再次战斗，请更换阵型");
		Assert.NotNull(UIPageManager.Instance.GetPage<SetFormationPage>());
		SwapTianjiHero("hero-3", Player.mainHeroId);
		Assert.DoesNotContain("hero-3", Player.growSimplePlayer.tianji_hero_arrays);
		Click(path + "battleBtn");
		TianjiResult(TianjiList());

		Click(path + "resetBtn");
		Yes("是否重置？重置后下次将重新开始挑战!");
		Assert.True(game.WaitFor(() => Chapter("1701").battleNum == 1, 10), "no reset\n" + game.Show());
		Assert.Equal(0, Chapter("1701").copyOrder);
		Assert.Equal("", TianjiList());
		Assert.Contains("天机第1阵 第1层（共6层）", game.Show());
		Assert.Contains("今日剩余次数：2", game.Show());
	}

	// J15 rule: the reset counts against the chapter's daily attempts (max_cout 3); past them it is refused.
	[Fact]
	public void TianjiResetRefusedPastItsLimit()
	{
		Enter("b2-j15c");
		OpenSimpleGame(2);
		string path = PathOf(((PlaySimpleGamePage)game.CurPage).tianjiBossSubCtrl.gameObject) + "/";
		for (int i = 1; i <= 3; i++)
		{
			Click(path + "resetBtn");
			Yes("是否重置？");
			int n = i;
			Assert.True(game.WaitFor(() => Chapter("1701").battleNum == n, 5), "no reset " + n);
		}
		Click(path + "resetBtn");
		Yes("是否重置？");
		Assert.Contains("次数不足,无法重置", game.Show());
		game.Frames(1);
		Assert.Equal(3, Chapter("1701").battleNum);
		Assert.Contains("今日剩余次数：0", game.Show());
	}

	// J16/J17: a second player sees the first among the PVP opponents, fights him (20036), opens the rank page by coin, his info page, and spars.
	[Fact]
	public void PvpFightRankInfoAndSpar()
	{
		Enter("b2-j16a");
		Enter("b2-j16b");
		OpenFun("pvpBtn");
		Assert.True(game.WaitFor(() => game.CurPage is PvpPage, 5));
		PvpPage pvp = (PvpPage)game.CurPage;
		Assert.True(game.WaitFor(() => pvp.pool.items.Count > 0 && pvp.pool.items[0].gameObject.activeSelf, 10), "no opponents\n" + game.Show() + string.Join("\n", game.exceptions));
		Click(PathOf(pvp.pool.items[0].gameObject) + "/battleBtn");
		Assert.True(game.WaitFor(() => Count("pvp_battle_count") == 1, 15), "no pvp battle\n" + game.Show());
		WaitResult();

		UIPageManager.Instance.ClosePagesRetainBottom();
		OpenFun("pvpBtn");
		Click("UIPageManager/PvpPage/rankBtn");
		Assert.True(game.WaitFor(() => game.CurPage is PlayerRankPage, 5));
		PlayerRankPage rank = (PlayerRankPage)game.CurPage;
		game.Run("choose UIPageManager/PlayerRankPage/rankTypeDrop 4");
		Assert.True(game.WaitFor(() => GrowFun.Ins.rankInfos.ContainsKey("coin") && game.Show().Contains("rankInfo \"金币\""), 10), "no coin ranks\n" + game.Show());
		Assert.True(game.WaitFor(() => rank.pool.items.Count >= 2, 10), "no ranks\n" + game.Show());
		int row = rank.pool.items.FindIndex(i => i.gameObject.activeSelf && i.playerName.text != Player.instPlayer.name);
		Click(PathOf(rank.pool.items[row].gameObject));
		Assert.True(game.WaitFor(() => game.CurPage is PlayerInfoPage, 10), "no info page\n" + game.Show() + string.Join("\n", game.exceptions));
		// while the secret realm still holds the PVP copy, the spar asks to end it
		bool held = !StageMainManager.Instance.mijingManager.IsIdle();
		Click("UIPageManager/PlayerInfoPage/qiecuoBtn");
		if (held)
			Yes("当前正在挑战其他秘境，是否中断？");
		Assert.True(game.WaitFor(() => game.Show().Contains("切磋"), 60), "no spar\n" + game.Show());
	}
}
