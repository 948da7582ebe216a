/*
 * Jobs of the hub, heroes, formation, equipment, bag, recruit and girls (J03, J18-J25), played as the program joins
 * them: pages opened by their buttons through the stand-in's commands, results checked in the player's state after
 * the server stand-in's echo. What a new player lacks (ruby, shards, items) is given by a sync the test sends.
 */
using System;
using System.Collections.Generic;
using Grow;
using MILAREL.UI;
using UnityEngine;
using Xunit;
using static GameFixture;

[Collection("Game")]
public partial class HeroJobTests
{
	readonly GameFixture game;

	public HeroJobTests(GameFixture game)
	{
		this.game = game;
	}

	/// <summary>Back to the hub (pages a test left open closed), then logs account in.</summary>
	void EnterHub(string account)
	{
		if (GrowFun.Ins != null && UIPageManager.Instance.GetPage<MainPage>() != null)
			UIPageManager.Instance.ClosePagesRetainBottom();
		game.EnterHub(account);
	}

	static GrowFullPlayer Player
	{
		get { return GrowFun.Ins.growFullPlayer; }
	}

	static long Prop(string name)
	{
		return Player.instPlayerProps[name].instPlayerProp.totalCount;
	}

	static int GoodNum(string goodId)
	{
		GrowGood good = Player.GetGrowGood(goodId);
		return good == null ? 0 : good.instGood.goodNum;
	}

	/// <summary>Sends the given drops as a sync (as a battle's reward would) and waits for the echo.</summary>
	void Give(Action<UpdateData> fill)
	{
		UpdateData ud = new UpdateData();
		fill(ud);
		bool done = false;
		GrowNet.PushSyncInstData(ud.ToNetData(), GrowNet.CSMessageType.Normal, (bool ok) => { Assert.True(ok); done = true; });
		Assert.True(game.WaitFor(() => done, 10), "no echo of the given drops");
	}

	void Click(GameObject go)
	{
		Assert.Equal("", game.Run("click " + PathOf(go)));
		game.Frames(0.2f);
	}

	/// <summary>Answers the newest message box (yes = its first button).</summary>
	void Answer(bool yes)
	{
		UIMessageBox[] boxes = UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>();
		Assert.NotEmpty(boxes);
		Transform box = boxes[boxes.Length - 1].transform;
		Click(box.Find(yes ? "yesBtn" : "noBtn").gameObject);
	}

	bool Wait(Func<bool> cond)
	{
		return game.WaitFor(cond, 10);
	}

	/// <summary>Whether that sub page of the hub is on screen (looked up by name: asking a placeholder for a component adds one).</summary>
	static bool Shown<T>() where T : UISubPage
	{
		Transform trans = Hub.subPageTrans.transform;
		for (int i = 0; i < trans.childCount; i++)
			if (trans.GetChild(i).name == typeof(T).Name && trans.GetChild(i).gameObject.activeSelf)
				return true;
		return false;
	}

	/// <summary>The items shown in a reward grid (bag, potions, ...).</summary>
	static List<BagItemComponent> Items(GrowRewardSubComponent rc)
	{
		List<BagItemComponent> items = new List<BagItemComponent>();
		Transform grid = rc.grid.transform;
		for (int i = 0; i < grid.childCount; i++)
			if (grid.GetChild(i).gameObject.activeSelf)
				items.Add(grid.GetChild(i).GetComponent<BagItemComponent>());
		return items;
	}

	/// <summary>Opens the bag, shows tab, picks the good and clicks "use".</summary>
	MainBagSubPage UseFromBag(int tab, string goodId)
	{
		Click(Hub.bagBtn.gameObject);
		MainBagSubPage bag = Child<MainBagSubPage>(Hub.subPageTrans);
		Assert.Equal("", game.Run("toggle " + PathOf(bag.tg.transform.GetChild(tab).gameObject)));
		BagItemComponent item = Items(bag.rewardComponent).Find(b => b.goodId == goodId);
		Assert.NotNull(item);
		Click(item.gameObject);
		Click(bag.growitemDetalComponentParentTrans.GetChild(0).GetComponent<GrowItemDetailComponent>().useBtn);
		return bag;
	}

	/// <summary>The child of parent named after T, as its component (the placeholder's own; asking a parent adds one).</summary>
	static T Child<T>(GameObject parent) where T : Component
	{
		Transform trans = parent.transform;
		for (int i = 0; i < trans.childCount; i++)
			if (trans.GetChild(i).name == typeof(T).Name)
				return trans.GetChild(i).GetComponent<T>();
		return null;
	}

	static MainPage Hub
	{
		get { return UIPageManager.Instance.GetPage<MainPage>(); }
	}

	[Fact]
	public void J03_BottomButtonsSwitchSubPagesAndBuyCoinSpendsRubyUpToVipLimit()
	{
		EnterHub("hero-j03");
		Click(Hub.heroBtn.gameObject);
		Assert.True(Shown<MainHeroSubPage>());
		Click(Hub.bagBtn.gameObject);
		Assert.True(Shown<MainBagSubPage>());
		Assert.False(Shown<MainHeroSubPage>());
		Click(Hub.hougongBtn.gameObject);
		Assert.True(Shown<MainGirlSubPage>());
		Click(Hub.funBtn.gameObject);
		Assert.True(Shown<MainFunSubPage>());

		MainPageTopCtrl top = Hub.topCtrl;
		Assert.Equal(Player.instPlayer.name, top.playerName.text);
		// no ruby: refused
		Click(top.clickCoinBtn);
		Answer(true);
		Assert.Contains("灵石不足", game.Show());
		Assert.Equal(0, Prop("coin"));

		Give(ud => ud.AddPlayerPropVal("ruby", 30));
		Assert.Equal("30", top.runby.text);
		Click(top.clickCoinBtn);
		Answer(true);   // 10 ruby -> 1000 coin
		Assert.True(Wait(() => Prop("coin") == 1000), game.Show());
		Assert.Equal(20, Prop("ruby"));
		Assert.Equal("1000", top.coin.text);
		Answer(true);   // it offers the next: 20 ruby -> 1000 coin
		Assert.True(Wait(() => Prop("coin") == 2000));
		Assert.Equal(0, Prop("ruby"));
		Answer(true);   // the third needs vip 1: offers recharge instead
		Assert.Contains("氪金等级不够", game.Show());
		Assert.Equal(2, Player.instPlayerProps["buy_coin_count"].instPlayerProp.dayliCount);
	}

	[Fact]
	public void J18_SummonFromShardsThenStarUpSpendsShardsAndCoin()
	{
		EnterHub("hero-j18");
		Give(ud => { ud.AddGood("104", 40); ud.AddPlayerPropVal("coin", 1500); });
		UseFromBag(2, "104");   // shards tab: summon 赵灵儿 (30 shards)
		Answer(true);
		Assert.True(Wait(() => Player.GetGrowHero("hero-2") != null));
		Assert.Equal(10, GoodNum("104"));
		MainHeroSubPage heroPage = Child<MainHeroSubPage>(Hub.subPageTrans);
		Assert.True(Shown<MainHeroSubPage>());
		Assert.Equal("hero-2", heroPage.currentHeroId);

		Assert.Equal("", game.Run("toggle " + PathOf(heroPage.tg.transform.GetChild(1).gameObject)));
		MainHeroAdvanceSubPage advance = Child<MainHeroAdvanceSubPage>(heroPage.childTrans);
		Click(advance.starUpCtrl.startupBtn);   // star 1 -> 2 of a 12-quality hero: 10 shards, 3000 coin
		Assert.Contains("金币不足:3000", game.Show());
		Give(ud => ud.AddPlayerPropVal("coin", 2000));
		Click(advance.starUpCtrl.startupBtn);
		Assert.True(Wait(() => Player.GetGrowHero("hero-2").instHero.starLev == 2));
		Assert.Equal(0, GoodNum("104"));
		Assert.Equal(500, Prop("coin"));
		Click(advance.starUpCtrl.startupBtn);   // star 2 -> 3 needs 20 shards
		Assert.Contains("碎片不足", game.Show());
		Assert.Equal(2, Player.GetGrowHero("hero-2").instHero.starLev);
		// a hero may not pass the player's level
		Click(advance.levelUpCtrl.levelupBtn);
		Assert.Contains("英雄等级不能大于角色等级", game.Show());
	}

	/// <summary>Drags the hero from the roster onto the first free slot of the open formation page.</summary>
	static void DropOnFreeSlot(SetFormationPage page, string heroId)
	{
		page.heroCollectCtrl.onPointerDown(DictDataManager.Instance.dictHeroHero.GetModel(heroId), Vector2.zero);
		page.setHeroPosCtrl.onDrop(page.setHeroPosCtrl.pool.items.Find(d => string.IsNullOrEmpty(d.heroId)));
	}

	[Fact]
	public void J19_FormationPutsHeroOnAndOffNormalAndTianji()
	{
		EnterHub("hero-j19");
		Give(ud => ud.AddHero("hero-3", 1));
		Click(Hub.heroBtn.gameObject);
		Child<MainHeroSubPage>(Hub.subPageTrans).ExchangeFormationBtn();
		SetFormationPage page = UIPageManager.Instance.GetPage<SetFormationPage>();
		DropOnFreeSlot(page, "hero-3");
		page.BeforeClose();   // closes on the server's echo
		Assert.True(Wait(() => UIPageManager.Instance.GetPage<SetFormationPage>() == null));
		Assert.True(Wait(() => Player.instPlayer.heroArray.Contains("hero-3")));
		Assert.Contains("hero-3", GrowFun.Ins.GetPlayerHeroArrays());

		UIPageManager.Instance.OpenPage("SetFormationPage", "formationType=0");
		page = UIPageManager.Instance.GetPage<SetFormationPage>();
		page.setHeroEmptyCtrl.onCancle(Player.mainHeroId);   // the main hero stays
		Assert.Contains("主角不能下阵", game.Show());
		page.setHeroEmptyCtrl.onCancle("hero-3");
		page.BeforeClose();   // closes on the server's echo
		Assert.True(Wait(() => UIPageManager.Instance.GetPage<SetFormationPage>() == null));
		Assert.True(Wait(() => !Player.instPlayer.heroArray.Contains("hero-3")));
		Assert.Contains(Player.mainHeroId, GrowFun.Ins.GetPlayerHeroArrays());

		UIPageManager.Instance.OpenPage("SetFormationPage", "formationType=1");
		page = UIPageManager.Instance.GetPage<SetFormationPage>();
		DropOnFreeSlot(page, "hero-3");
		page.BeforeClose();   // closes on the server's echo
		Assert.True(Wait(() => UIPageManager.Instance.GetPage<SetFormationPage>() == null));
		Assert.True(Wait(() => Player.instPlayerProps["tianji_hero_array"].instPlayerProp.propVal.Contains("hero-3")));
		Assert.Contains("hero-3", Player.growSimplePlayer.tianji_hero_arrays);
	}

	[Fact]
	public void J24_RecruitSpendsRubyGivesHeroesOrShardsAndRefusesWithoutRuby()
	{
		EnterHub("hero-j24");
		Click(Child<MainFunSubPage>(Hub.subPageTrans).zhaomuBtn.gameObject);
		ZhaoMuPage page = UIPageManager.Instance.GetPage<ZhaoMuPage>();
		Assert.NotNull(page);
		Click(page.oneBtn);
		Assert.Contains("灵石不足", game.Show());
		Answer(false);

		Give(ud => ud.AddPlayerPropVal("ruby", ZhaoMuPage.CostOneRunby + ZhaoMuPage.CostTenRunby));
		int before = Player.heros.Count + Player.goods.Count;
		Click(page.oneBtn);
		Assert.True(Wait(() => Prop("ruby") == ZhaoMuPage.CostTenRunby));
		Assert.Equal(1, Prop("player_zhaomu_count"));
		Click(page.tenBtn);
		Assert.True(Wait(() => Prop("ruby") == 0));
		Assert.Equal(11, Prop("player_zhaomu_count"));
		Assert.True(Player.heros.Count + Player.goods.Count > before);
		Click(page.tenBtn);
		Assert.Contains("灵石不足", game.Show());
		Answer(false);

		// a hero new to the player dropped twice in one batch: one joins, the other becomes shards
		Give(ud => ud.AddHero("girl-2", 2));
		Assert.NotNull(Player.GetGrowHero("girl-2"));
		Assert.Equal(UpdateData.maxUpdateCopyDataEquipCount, GoodNum("109"));
	}

	[Fact]
	public void J25_GirlSummonFromShardsThenDualCultivationWithinDailyCount()
	{
		EnterHub("hero-j25");
		Click(Hub.hougongBtn.gameObject);
		MainGirlSubPage girls = Child<MainGirlSubPage>(Hub.subPageTrans);
		DictHeroHero.Model girl = girls.currentGirl.girlModel;
		Click(girls.girlDetailCtrl.xiulianBtn.gameObject);   // none owned yet
		Assert.Contains("后宫暂无", game.Show());
		Give(ud => ud.AddGood(girl.star_up_good_id, girl.summon_cost_good_num - 1));
		Click(girls.summonHeroBtn);
		Assert.Contains("碎片不足，无法采访红颜", game.Show());
		Give(ud => ud.AddGood(girl.star_up_good_id, 1));
		Click(girls.summonHeroBtn);
		Answer(true);
		Assert.True(Wait(() => Player.GetGrowHero(girl.id) != null));
		Assert.Equal(0, GoodNum(girl.star_up_good_id));

		int count = DictDataManager.Instance.dictPlayerShuangxiu.GetModel(Player.playerLev).count;
		GrowPlayerProp shuangxiu = Player.instPlayerProps["shuangxiu_count"];
		for (int i = 1; i <= count; i++)
		{
			long coin = Prop("coin");
			Click(girls.girlDetailCtrl.xiulianBtn.gameObject);
			Assert.True(Wait(() => shuangxiu.instPlayerProp.dayliCount == i));
			Assert.True(Prop("coin") > coin);
		}
		Click(girls.girlDetailCtrl.xiulianBtn.gameObject);
		Assert.Contains("双休次数已经用完", game.Show());
		Assert.Equal(count, shuangxiu.instPlayerProp.dayliCount);
	}
}
