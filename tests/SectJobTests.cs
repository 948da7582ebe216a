/*
 * Jobs of the cave, realm, experience, titles and the sect (J26-J32), played as the program joins them: pages opened
 * by their buttons through the stand-in's commands, results checked in the player's state after the server
 * stand-in's echo. What a new player lacks (ruby, items, level) is given by a sync the test sends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Communication;
using Grow;
using MILAREL.UI;
using ProtoBuf;
using UnityEngine;
using Xunit;
using static GameFixture;

[Collection("Game")]
public partial class SectJobTests
{
	/// <summary>
	/// Fixture of the "Game" collection, shared with the other classes in that collection; every
	/// helper below sends its commands, waits and frame runs through it.
	/// </summary>
	readonly GameFixture game;

	/// <summary>
	/// xUnit builds a new instance for each test, so this cleanup runs before every test in the
	/// class.
	/// </summary>
	public SectJobTests(GameFixture game)
	{
		this.game = game;
		// back to the hub from the pages a former test left open, so EnterHub can log out
		if (UIPageManager.Instance != null && !(UIPageManager.Instance.CurPage is LoginPage) && !(UIPageManager.Instance.CurPage is MainPage))
		{
			UIPageManager.Instance.ClosePagesRetainBottom();
			game.WaitFor(() => UIPageManager.Instance.CurPage is MainPage, 5);
		}
	}

	/// <summary>
	/// Read on each access, so asserts see whatever player object GrowFun holds at that moment,
	/// after any sync echo.
	/// </summary>
	static GrowFullPlayer Player
	{
		get { return GrowFun.Ins.growFullPlayer; }
	}

	/// <summary>
	/// Prop gives a prop's numeric total and PropText its string value; the null check there turns
	/// a missing text into empty, so the StartsWith, EndsWith and Split checks in the tests don't
	/// throw.
	/// </summary>
	static long Prop(string name)
	{
		return Player.instPlayerProps[name].instPlayerProp.totalCount;
	}

	static string PropText(string name)
	{
		return Player.instPlayerProps[name].instPlayerProp.propVal ?? string.Empty;
	}

	static MainPage Hub
	{
		get { return UIPageManager.Instance.GetPage<MainPage>(); }
	}

	/// <summary>
	/// Pushes a sync and blocks until its callback runs. The callback asserts that success was
	/// reported, and the 10-unit wait fails the test with "no echo" if the callback never comes.
	/// </summary>
	void Sync(CSSyncInstData data)
	{
		bool done = false;
		GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.Normal, (bool ok) => { Assert.True(ok); done = true; });
		Assert.True(game.WaitFor(() => done, 10), "no echo of the sync");
	}

	/// <summary>Sends the given drops as a sync (as a battle's reward would) and waits for the echo.</summary>
	void Give(Action<UpdateData> fill)
	{
		// The caller fills the UpdateData with drops, and ToNetData turns it into the sync
		// message, so one Give can carry several props and goods.
		UpdateData ud = new UpdateData();
		fill(ud);
		Sync(ud.ToNetData());
	}

	/// <summary>Sends the player record with the given level (as a level-up would).</summary>
	void SetLevel(int level)
	{
		CSSyncInstData data = new CSSyncInstData();
		// protobuf-net's DeepClone makes a separate copy, so the live record keeps its old level
		// until the echo arrives; the sync carries the whole record with only the level changed.
		data.updateInstPlayer = Serializer.DeepClone(Player.instPlayer);
		data.updateInstPlayer.level = level;
		Sync(data);
	}

	void Click(GameObject go)
	{
		// An empty reply from the click command means it worked; any other reply becomes the
		// failure text. The 0.2 of frames that follow give the click's handlers time to take
		// effect.
		string said = game.Run("click " + PathOf(go));
		Assert.True(said == "", said);
		game.Frames(0.2f);
	}

	void Click(Component c)
	{
		Click(c.gameObject);
	}

	/// <summary>Answers the newest message box (yes = its first button).</summary>
	void Answer(bool yes)
	{
		// GetComponentsInChildren order is taken as age, so the last box is the newest. J30
		// answers four boxes in a row with four separate calls.
		Assert.True(Wait(() => UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>().Length > 0), "no box");
		UIMessageBox[] boxes = UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>();
		Click(boxes[boxes.Length - 1].transform.Find(yes ? "yesBtn" : "noBtn").gameObject);
	}

	bool Wait(Func<bool> cond)
	{
		return game.WaitFor(cond, 10);
	}

	T Open<T>() where T : UIPage
	{
		// On timeout the message carries game.Show(), a dump of what is shown, so a failed wait
		// shows where the game actually stopped.
		Assert.True(Wait(() => UIPageManager.Instance.CurPage is T), typeof(T).Name + " not open: " + game.Show());
		return (T)UIPageManager.Instance.CurPage;
	}

	static T Item<T>(UIPage page, Func<T, bool> which) where T : Component
	{
		// Unity's GetComponentsInChildren without arguments skips inactive objects, so only shown
		// rows match; LINQ's First throws when no row matches.
		return page.GetComponentsInChildren<T>().First(which);
	}

	/// <summary>The hub's shown sub page of that type (under subPageTrans).</summary>
	static T Sub<T>() where T : Component
	{
		// Finds the child named after the type; if that child is absent, Find returns null and
		// GetComponent throws.
		return Hub.transform.Find("subPageTrans/" + typeof(T).Name).GetComponent<T>();
	}

	MainDongFuSubPage Cave()
	{
		Click(Hub.dongfuBtn);
		return Sub<MainDongFuSubPage>();
	}

	/// <summary>Finds 青云门 through the hub's sect button and joins it.</summary>
	MenPaiPage JoinQingyun()
	{
		// The join path goes hub fun button, sect list, row with id 1, then the page's exitBtn,
		// which also serves as the join button while the player has no sect (J30 checks its text).
		// The box is answered yes, and the method waits until menpaiId is 1.
		Click(Hub.funBtn);
		Click(Sub<MainFunSubPage>().menpaiBtn);
		MenPaiJiYuanPage list = Open<MenPaiJiYuanPage>();
		Click(Item<MenPaiItem>(list, i => i.modelData.id == 1));
		Click(Open<MenPaiPage>().exitBtn);
		Answer(true);
		Assert.True(Wait(() => Player.growMenPai.menpaiId == 1));
		return Open<MenPaiPage>();
	}

	[Fact]
	public void J26_CanwuThenJulingRetreatPaysPerGameYearAndDreamCostsRuby()
	{
		game.EnterHub("sect-j26");
		MainDongFuSubPage cave = Cave();
		// No ruby has been given yet, so answering yes to the dream must bring up the shortage
		// text.
		Click(cave.rumengBtn);
		Answer(true);
		Assert.Contains("灵石不足", game.Show());

		// Ruby pays for the two dreams at 50 each: 100, then 50, then 0. Xiuwei starts at 100 so
		// the juling retreat can take 10, and good 117 is used up by the comprehension below.
		Give(ud => { ud.AddPlayerPropVal("ruby", 100); ud.AddPlayerPropVal("xiuwei_val", 100); ud.Add("good", string.Empty, "117", 1); });
		Click(cave.canwuBtn);
		DongFuCanWuPage page = Open<DongFuCanWuPage>();
		Click(Item<DongFuCanWuItem>(page, i => i.produceDetail.text.Contains("聚灵阵")).canwuBtn);
		// The info holds the comprehension id and the kind of retreat separated by '#'. The
		// failure text adds the player's level.
		Assert.True(Wait(() => PropText("dongfu_canwu_info").StartsWith("df-juling#")), "lev " + Player.playerLev + " " + game.Show());
		Assert.EndsWith("#canwu", PropText("dongfu_canwu_info"));
		GrowGood book = Player.GetGrowGood("117");
		Assert.True(book == null || book.instGood.goodNum == 0);

		// the dream: 50 ruby for 2 game years, enough for the 30 days of comprehension
		Click(cave.rumengBtn);
		Answer(true);
		Assert.True(Wait(() => Prop("ruby") == 50));
		Assert.Equal(2, Prop("dongfu_player_rumeng_year"));
		// Cancelling after the dreamed years ends the retreat: the info is cleared and df-juling
		// is counted as learned in canwuIds.
		Click(cave.quxiaoBiguanBtn);
		Answer(true);
		Assert.True(Wait(() => PropText("dongfu_canwu_info") == string.Empty));
		Assert.Contains("df-juling", Player.canwuIds);

		// juling retreat: -10 xiuwei, then 2 dreamed years pay 2 x 3650
		Click(cave.julingBtn);
		page = Open<DongFuCanWuPage>();
		// Picks the first row whose button is shown.
		Click(Item<DongFuCanWuItem>(page, i => i.canwuBtn.activeSelf).canwuBtn);
		Assert.True(Wait(() => PropText("dongfu_canwu_info").EndsWith("#juling")));
		Assert.Equal(90, Prop("xiuwei_val"));
		Click(cave.rumengBtn);
		Answer(true);
		Assert.True(Wait(() => Prop("ruby") == 0));
		Click(cave.quxiaoBiguanBtn);
		Answer(true);
		Assert.True(Wait(() => PropText("dongfu_canwu_info") == string.Empty));
		// 100 - 10 = 90 when the retreat starts, then 2 dreamed years × 3650 = 7300, which gives
		// at least 7390; the range lets up to 100 more through.
		Assert.InRange(Prop("xiuwei_val"), 90 + 7300, 90 + 7300 + 100);
		Assert.Equal("修为:" + Prop("xiuwei_val"), cave.xiuweiVal.text);
	}

	[Fact]
	public void J27_RealmBreakthroughPaysCostsAndStopsAtUnmetTask()
	{
		game.EnterHub("sect-j27");
		// The first breakthrough takes 100 xiuwei and 100 coin: xiuwei goes from 100 to 0 and coin
		// from 150 to 50, while the realm goes from 1 to 2.
		Give(ud => { ud.AddPlayerPropVal("xiuwei_val", 100); ud.AddPlayerPropVal("coin", 150); });
		Click(Cave().jingjieBtn);
		DongJingJieLevelPage page = Open<DongJingJieLevelPage>();
		Click(page.tupoBtn);
		Assert.True(Wait(() => Player.instPlayer.jingjieLev == 2));
		Assert.Equal(0, Prop("xiuwei_val"));
		Assert.Equal(50, Prop("coin"));
		Assert.Equal("练气二层", page.jingjieLevTitle.text);
		// level 2 asks task-c-state-3, not met
		Click(page.tupoBtn);
		Assert.Contains("突破条件还未达成", game.Show());
		Assert.Equal(2, Player.instPlayer.jingjieLev);
	}

	[Fact]
	public void J27_FirstRealmAsksFullXiuweiToo()
	{
		game.EnterHub("sect-j27-first");
		// Only coin is given, so the label shows 0 of 100 xiuwei and the breakthrough is refused
		// at realm 1.
		Give(ud => ud.AddPlayerPropVal("coin", 150));
		Click(Cave().jingjieBtn);
		DongJingJieLevelPage page = Open<DongJingJieLevelPage>();
		Assert.Equal("修为：0/100", page.xiuweiNum.text);
		Click(page.tupoBtn);
		Assert.Contains("突破条件还未达成", game.Show());
		Assert.Equal(1, Player.instPlayer.jingjieLev);
	}

	[Fact]
	public void J28_YueliLevelUpCostsTheCurrentLevelsUpExp()
	{
		game.EnterHub("sect-j28");
		Click(Cave().yueliBtn);
		PlayerYueliLevelPage page = Open<PlayerYueliLevelPage>();
		// Level 2 is selected and tried first with no yueli, which must be refused. After 150 is
		// given, the step costs 100, leaving 50 of the next level's 300.
		Click(Item<PlayerYueliLevItem>(page, i => i.id == 2));
		Click(page.advanceBtn);
		Assert.Contains("阅历不够", game.Show());
		Give(ud => ud.AddPlayerPropVal("yueli_val", 150));
		Click(page.advanceBtn);
		Assert.True(Wait(() => Player.instPlayer.yueliLev == 2));
		Assert.Equal(50, Prop("yueli_val"));
		Assert.Equal("50/300", page.yueliVal.text);
		// the level's reward task is a main task: the main tab offers it, and the claim pays 金币X500
		long coin = Prop("coin");
		// TaskPage is opened straight through the manager with openIndex=1, not through a button.
		TaskPage tasks = (TaskPage)UIPageManager.Instance.OpenPage("TaskPage", "openIndex=1");
		TaskItem reward = Item<TaskItem>(tasks, i => i.growTask.modelData.id == "task-yl-2");
		Assert.Equal("领取", reward.btnText.text);
		Click(reward.btn);
		Assert.True(Wait(() => Prop("coin") == coin + 500), game.Show());
	}

	[Fact]
	public void J29_TitleActivatesWhenItsTaskIsMetThenEquips()
	{
		game.EnterHub("sect-j29");
		Click(Cave().chenghaoBtn);
		PlayerChenghaoPage page = Open<PlayerChenghaoPage>();
		// The player starts below level 5, so title 1 shows as not active.
		Assert.True(page.notActive.activeSelf);   // title 1 asks level 5
		// Closed and opened again after the level sync, so the checks below run on a page opened
		// at level 5.
		page.Close();
		SetLevel(5);
		Click(Sub<MainDongFuSubPage>().chenghaoBtn);
		page = Open<PlayerChenghaoPage>();
		Click(page.activeBtn);
		// Active titles are kept as a '#'-joined id list.
		Assert.True(Wait(() => PropText("active_chenghao_list").Split('#').Contains("1")));
		Click(page.equipBtn);
		// The equipped id is accepted either as the numeric total or as the text value.
		Assert.True(Wait(() => Prop("current_equip_chenghao_id") == 1 || PropText("current_equip_chenghao_id") == "1"));
		Assert.Equal("当前称号《初出茅庐》", page.currentEquip.text);
		// title 2 asks level 10: neither activate nor equip is offered
		Click(Item<PlayerChenghaoItem>(page, i => i.id == 2));
		Assert.True(page.notActive.activeSelf && !page.activeBtn.activeSelf && !page.equipBtn.activeSelf);
	}

	[Fact]
	public void J30_RefusedByALevelGatedSectThenJoinAndLeaveThroughFourBoxes()
	{
		game.EnterHub("sect-j30");
		// Sect 2 asks for level 5, so joining at the start level is refused and menpaiId stays 0.
		// Both pages are then closed to reach the hub before the real join.
		Click(Sub<MainFunSubPage>().menpaiBtn);
		MenPaiJiYuanPage list = Open<MenPaiJiYuanPage>();
		Click(Item<MenPaiItem>(list, i => i.modelData.id == 2));
		Click(Open<MenPaiPage>().exitBtn);
		Answer(true);
		Assert.Contains("等级不够：需要达到5级", game.Show());
		Assert.Equal(0, Player.growMenPai.menpaiId);
		Open<MenPaiPage>().Close();
		Open<MenPaiJiYuanPage>().Close();

		MenPaiPage page = JoinQingyun();
		Assert.Equal(1, Player.growMenPai.menpai_diwei);
		Assert.Equal(2, Prop("menpai_jiyuan_val"));
		Assert.Equal("叛出师门", page.enterORexit.text);

		// Leaving asks four confirmations, and 30 of the 100 contribution given here is taken: 100
		// becomes 70.
		Give(ud => ud.AddPlayerPropVal("menpai_gongxian", 100));
		Click(page.exitBtn);
		for (int i = 0; i < 4; i++)
			Answer(true);
		Assert.True(Wait(() => Player.growMenPai.menpaiId == 0));
		Assert.Equal(70, Player.growMenPai.menpai_gongxian);
	}

	[Fact]
	public void J31_SectHallWelfareOncePerDayRankUpNeedsWeiwangAndForbiddenGroundNeedsLevel()
	{
		game.EnterHub("sect-j31");
		MenPaiPage page = JoinQingyun();
		long coin = Prop("coin");
		// The first welfare claim of the day gives 50 contribution and 100 coin. The second one is
		// refused and leaves the contribution at 50.
		Click(page.zongmenfuliBtn);
		Assert.True(Wait(() => Player.growMenPai.menpai_gongxian == 50));
		Assert.Equal(coin + 100, Prop("coin"));
		Assert.Equal("门派贡献：50", page.wodegongxian.text);
		Click(page.zongmenfuliBtn);
		Assert.Contains("今日已领取过宗门福利", game.Show());
		Assert.Equal(50, Player.growMenPai.menpai_gongxian);

		Click(page.menpaidiwei);
		MenPaiDiweiPage diwei = Open<MenPaiDiweiPage>();
		// The first rank-up takes rank from 1 to 2; the second is refused for lack of prestige and
		// rank stays 2.
		Click(diwei.tishengDiwei);
		Assert.True(Wait(() => Player.growMenPai.menpai_diwei == 2));
		Click(diwei.tishengDiwei);
		Assert.Contains("门派威望不够", game.Show());
		Assert.Equal(2, Player.growMenPai.menpai_diwei);
		diwei.Close();

		Click(page.menpaijingdiBtn);
		Assert.Contains("5级才能挑战宗门禁地", game.Show());
		Click(page.menpaigongfaShop);
		Assert.Equal("6", Open<ShopPage>().GetOptionValue("shopType"));
	}

	[Fact]
	public void J32_SectBossBattleCountsAndResetCoolDownCostsRuby()
	{
		game.EnterHub("sect-j32");
		MenPaiPage page = JoinQingyun();
		Click(page.menpaizhengbaBtn);
		MenPaiZhangMenBossPage boss = Open<MenPaiZhangMenBossPage>();
		Assert.True(Wait(() => boss.battleBtn.gameObject.activeSelf));
		Click(boss.battleBtn);
		if (UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>().Length > 0)
			Answer(true);   // "another secret realm is running: stop it?"
		// 20045 answers the rank list; own data comes with the next 20044
		Func<PBInstMenpaiBossDateRank> mine = () => GrowFun.Ins.menpaiBoss.rankData?.Select(r => r.pbInstMenpaiBossDateRank).FirstOrDefault(r => r.pid == Player.instPlayer.id);
		Assert.True(Wait(() => mine() != null && mine().battleNum == 1), game.Show());
		Assert.True(mine().damage > 0);
		Assert.True(Wait(() => game.Show().Contains("掌门争霸")));   // the replay in MiJing

		Click(Hub.funBtn);
		Click(Sub<MainFunSubPage>().menpaiBtn);
		Click(Open<MenPaiPage>().menpaizhengbaBtn);
		boss = Open<MenPaiZhangMenBossPage>();
		Assert.True(Wait(() => boss.resetCoolDownBtn.gameObject.activeSelf));
		Assert.Equal("剩余挑战次数：1/5", boss.remaindNum.text);
		// Resetting the cooldown costs the 20 ruby given here, leaving 0, and sets the remaining
		// cooldown to 0.
		Give(ud => ud.AddPlayerPropVal("ruby", 20));
		Click(boss.resetCoolDownBtn);
		Answer(true);
		Assert.True(Wait(() => Prop("ruby") == 0));
		Assert.Equal(0, GrowFun.Ins.menpaiBoss.coolDownSecond);

		Click(boss.rankBtn);
		MenPaiBossRankPage rank = Open<MenPaiBossRankPage>();
		Assert.True(Wait(() => GrowFun.Ins.menpaiBoss.rankData != null && GrowFun.Ins.menpaiBoss.rankData.Any(r => r.pbInstMenpaiBossDateRank.pid == Player.instPlayer.id)));
		Assert.True(Wait(() => rank.playerRank.text == "当前排名：" + mine().ranknum), rank.playerRank.text);   // own rank of the 20044 reply
	}
}
