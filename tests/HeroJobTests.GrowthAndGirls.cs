/*
 * The rest of the hero, bag, resolve and girl jobs (J18 growth, J22 shards, J23 item use, J25 girls), played as the program joins them: pages opened by
 * their buttons or through UIPageManager, results checked in the player's state after the server stand-in's echo.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Com.Communication;
using Grow;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameFixture;

// One class with HeroJobTests.cs, whose constructor and helpers (EnterHub, Give, Click, Answer...) it uses.
public partial class HeroJobTests
{
	/// <summary>Switches the tab of the row on (its group switches the others off).</summary>
	void Toggle(Component tg, int index)
	{
		Assert.Equal("", game.Run("toggle " + PathOf(tg.transform.GetChild(index).gameObject)));
		game.Frames(0.2f);
	}

	[Fact]
	public void J18_PotionsLevelUpSkillsAttributesOneKeyEquipAndPreview()
	{
		EnterHub("hero3-j18");
		Give(ud => { ud.AddGood("101", 5); ud.AddGood("102", 3); ud.AddEquip("3004", 1); ud.AddEquip("3001", 1);
			ud.AddPlayerPropVal("coin", 100); ud.AddPlayerPropVal("skill_point", 1); ud.AddPlayerPropVal("ruby", 100); });
		// player potions: the whole stack, 600 exp -> level 3
		UIPageManager.Instance.OpenPage("EatExpPage", "player=True");
		EatExpPage eat = Page<EatExpPage>();
		Click(Shown<BagItemComponent>(eat.rewardComponent.grid).Find(b => b.goodId == "102").gameObject);
		Assert.True(Wait(() => GoodNum("102") == 0), game.Show());
		Assert.Equal(3, Player.playerLev);
		eat.Close();

		Click(Hub.heroBtn.gameObject);
		MainHeroSubPage heroPage = Child<MainHeroSubPage>(Hub.subPageTrans);
		GrowHero hero = Player.GetGrowHero(heroPage.currentHeroId);
		int level = hero.instHero.level, points = hero.instHero.savePoint;
		Toggle(heroPage.tg, 1);
		Click(Child<MainHeroAdvanceSubPage>(heroPage.childTrans).levelUpCtrl.levelupBtn);
		eat = Page<EatExpPage>();
		Assert.NotNull(eat);
		BagItemComponent potion = Shown<BagItemComponent>(eat.rewardComponent.grid).Find(b => b.goodId == "101");
		Click(potion.gameObject);
		Assert.True(Wait(() => hero.instHero.level == level + 1), game.Show());
		Assert.Equal(points + 8, hero.instHero.savePoint);
		Assert.True(GoodNum("101") < 5);
		eat.Close();

		// skills: one level for 100 coin and a point, then refused (not past the hero's level)
		Toggle(heroPage.tg, 2);
		MainHeroSkillSubPage skills = Child<MainHeroSkillSubPage>(heroPage.childTrans);
		List<HeroSkillItem> items = Shown<HeroSkillItem>(skills.grid);
		HeroSkillItem first = items.Find(s => s.gs.UnLocked());
		int skillLev = first.gs.instSkill.level;
		Click(first.skillupBtn);
		Assert.True(Wait(() => first.gs.instSkill.level == skillLev + 1), game.Show());
		Assert.Equal(0, Prop("coin"));
		Assert.Equal(1, Prop("hero_skill_up_count"));
		Click(first.skillupBtn);
		Assert.Contains("不能超过英雄等级", game.Show());
		// reorder: the second moves up
		GrowSkill second = items[1].gs;
		Click(items[1].moveUpBtn);
		Assert.Same(second, Shown<HeroSkillItem>(skills.grid)[0].gs);

		// attribute points: one on shenfa, then reset for 100 ruby
		Toggle(heroPage.tg, 3);
		HeroAttributeAddCtrl add = Child<MainHeroAttributeSubPage>(heroPage.childTrans).attributeAddCtrl;
		Click(add.shenfa.addBtn);
		Click(add.okBtn);
		Assert.True(Wait(() => hero.instHero.addShenfa == 1), game.Show());
		Assert.Equal(points + 7, hero.instHero.savePoint);
		Click(add.resetBtn);
		Answer(true);
		Assert.True(Wait(() => hero.instHero.addShenfa == 0), game.Show());
		Assert.Equal(points + 8, hero.instHero.savePoint);
		Assert.Equal(0, Prop("ruby"));

		// one-key equip and unequip
		Toggle(heroPage.tg, 0);
		MainHeroEquipCtrl equips = Child<MainHeroDetailSubPage>(heroPage.childTrans).equipCtrl;
		Click(equips.oneKeyEquipBtn);
		Assert.True(Wait(() => Equip("3004").instEquip.heroUid == hero.instHero.id && Equip("3001").instEquip.heroUid == hero.instHero.id), game.Show());
		Click(equips.oneKeyDropBtn);
		Assert.True(Wait(() => Equip("3004").instEquip.heroUid <= 0 && Equip("3001").instEquip.heroUid <= 0), game.Show());

		// the preview of a hero not owned
		Assert.Null(Player.GetGrowHero("hero-4"));
		UIPageManager.Instance.OpenPage("PreViewHeroPage", "heroId=hero-4");
		Assert.NotNull(Page<PreViewHeroPage>());
		Assert.Empty(game.exceptions);
		Page<PreViewHeroPage>().Close();
	}

	/// <summary>Opens the bag on the tab (0 goods, 2 shards), picks the good and returns its detail.</summary>
	GrowItemDetailComponent Pick(int tab, string goodId)
	{
		Click(Hub.bagBtn.gameObject);
		MainBagSubPage bag = Child<MainBagSubPage>(Hub.subPageTrans.gameObject);
		Toggle(bag.tg, tab);
		BagItemComponent item = Shown<BagItemComponent>(bag.rewardComponent.grid).Find(b => b.goodId == goodId);
		Assert.NotNull(item);
		Click(item.gameObject);
		return bag.growitemDetalComponentParentTrans.GetChild(0).GetComponent<GrowItemDetailComponent>();
	}

	/// <summary>Clicks the button of the newest message box.</summary>
	void Choose(string button)
	{
		UIMessageBox[] boxes = UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>();
		Click(boxes[boxes.Length - 1].transform.Find(button).gameObject);
	}

	[Fact]
	public void J23_BagUsesPotionsChooseBoxShardFlowerGemsAndGetList()
	{
		EnterHub("hero3-j23");
		Give(ud => { ud.AddGood("101", 1); ud.AddGood("102", 1); ud.AddGood("116", 1); ud.AddGood("110", 1);
			ud.AddGood("113", 1); ud.AddGood("114", 10); ud.AddGood("104", 1); });
		// a hero potion only tells where to use it; a player potion opens the player's potions
		Click(Pick(0, "101").useBtn);
		Assert.Contains("请直接前往阵容界面增加英雄经验", game.Show());
		Click(Pick(0, "102").useBtn);
		EatExpPage eat = Page<EatExpPage>();
		Assert.True(eat.player);
		Click(Shown<BagItemComponent>(eat.rewardComponent.grid)[0].gameObject);
		Assert.True(Wait(() => Player.playerLev == 2), game.Show());
		eat.Close();

		// choose-one box: the third choice, the sword
		Click(Pick(0, "116").useBtn);
		RewardSelectPage select = Page<RewardSelectPage>();
		select.attribute.OpenWithToggleIndex(2);
		Click(select.ok);
		Assert.True(Wait(() => Equip("3001") != null), game.Show());
		Assert.Equal(0, GoodNum("116"));
		Assert.Equal(1, GoodNum("104"));

		// equip shard opens its crafting, a flower the girls
		Click(Pick(2, "110").useBtn);
		Assert.Equal("3014", Page<EquipCBAPage>().modelData.id);
		Page<EquipCBAPage>().Close();
		Click(Pick(0, "113").useBtn);
		Assert.True(Child<MainGirlSubPage>(Hub.subPageTrans.gameObject).gameObject.activeSelf);

		// gems: merge one (3 -> 1), then all, then too few to merge
		Click(Pick(0, "114").useBtn);
		Choose("yesBtn");
		Assert.True(Wait(() => GoodNum("114") == 7 && GoodNum("115") == 1), game.Show());
		Choose("noBtn");
		Assert.True(Wait(() => GoodNum("114") == 1 && GoodNum("115") == 3), game.Show());
		Choose("yesBtn");
		game.Frames(0.5f);
		Assert.Equal(1, GoodNum("114"));

		// "get": the opened chapters dropping the shard (青石村), none yet for the sword shard
		Click(Pick(2, "104").getBtn);
		Assert.Single(Shown<ChapterBossCopyItem>(Page<GetFromBossCopyPage>().grid));
		Page<GetFromBossCopyPage>().Close();
		Click(Pick(2, "110").getBtn);
		Assert.Empty(Shown<ChapterBossCopyItem>(Page<GetFromBossCopyPage>().grid));
		Page<GetFromBossCopyPage>().Close();
		Assert.Empty(game.exceptions);
	}

	[Fact]
	public void J18_PotionsPastTheLastPlayerLevelStopAtIt()
	{
		EnterHub("hero3-j18max");
		Give(ud => ud.AddGood("102", 5000));
		UIPageManager.Instance.OpenPage("EatExpPage", "player=True");
		Click(Shown<BagItemComponent>(Page<EatExpPage>().rewardComponent.grid).Find(b => b.goodId == "102").gameObject);
		Assert.True(Wait(() => GoodNum("102") == 0), game.Show());
		Assert.Equal(30, Player.playerLev);
	}

	[Fact]
	public void J18_OneKeySkillUpGoesAsFarAsCoinAndHeroLevelAllow()
	{
		EnterHub("hero3-j18k");
		GrowHero hero = Player.GetGrowHero(Player.mainHeroId);
		PBInstHero level3 = ProtoBuf.Serializer.DeepClone(hero.instHero);
		level3.level = 3;
		bool done = false;
		GrowNet.PushSyncInstData(new CSSyncInstData { updateInstHeros = { level3 } }, GrowNet.CSMessageType.Normal, (bool ok) => done = ok);
		Assert.True(Wait(() => done && hero.instHero.level == 3));
		Give(ud => { ud.AddPlayerPropVal("coin", 250); ud.AddPlayerPropVal("skill_point", 10); });
		Click(Hub.heroBtn.gameObject);
		MainHeroSubPage heroPage = Child<MainHeroSubPage>(Hub.subPageTrans);
		Toggle(heroPage.tg, 2);
		Assert.False(heroPage.tg.transform.GetChild(0).GetComponent<Toggle>().isOn);
		MainHeroSkillSubPage skills = Child<MainHeroSkillSubPage>(heroPage.childTrans);
		GrowSkill skill = Shown<HeroSkillItem>(skills.grid).Find(s => s.gs.UnLocked()).gs;
		Assert.Equal(1, skill.instSkill.level);
		// level 1 -> 2 costs 100 coin and a point; 2 -> 3 (200 coin) is more than is left
		Click(skills.oneKeyBtn);
		Assert.True(Wait(() => skill.instSkill.level == 2), game.Show());
		Assert.Equal(150, Prop("coin"));
		Assert.Equal(9, Prop("skill_point"));
		Assert.Equal(1, Prop("hero_skill_up_count"));
		// too little coin for any level: nothing is sent
		Click(skills.oneKeyBtn);
		game.Frames(0.5f);
		Assert.Equal(2, skill.instSkill.level);
		Assert.Equal(1, Prop("hero_skill_up_count"));
		// with coin enough it stops at the hero's level
		Give(ud => ud.AddPlayerPropVal("coin", 1000));
		Click(skills.oneKeyBtn);
		Assert.True(Wait(() => skill.instSkill.level == 3), game.Show());
		Assert.Equal(950, Prop("coin"));
		Assert.Equal(7, Prop("skill_point"));
		Assert.Equal(2, Prop("hero_skill_up_count"));
		Assert.Empty(game.exceptions);
	}

	[Fact]
	public void J25_GirlStarUpSpendsShardsAndCoinAndFlowersLevelAGirl()
	{
		EnterHub("hero3-j25");
		Click(Hub.hougongBtn.gameObject);
		MainGirlSubPage girls = Child<MainGirlSubPage>(Hub.subPageTrans);
		DictHeroHero.Model girl = girls.currentGirl.girlModel;
		Give(ud => ud.AddGood(girl.star_up_good_id, girl.summon_cost_good_num + 9));
		Click(girls.summonHeroBtn);
		Answer(true);
		Assert.True(Wait(() => Player.GetGrowHero(girl.id) != null));
		// star 1 -> 2 takes 10 shards and the quality's coin
		DictHeroHeroStar.Model star = Player.GetGrowHero(girl.id).starModel;
		Assert.Equal(10, star.suipian);
		Click(girls.starUpCtrl.startupBtn);
		Assert.Contains("碎片不足", game.Show());
		Give(ud => { ud.AddGood(girl.star_up_good_id, 1); ud.AddPlayerPropVal("coin", star.cost_coin); });
		Click(girls.starUpCtrl.startupBtn);
		Assert.True(Wait(() => Player.GetGrowHero(girl.id).instHero.starLev == 2), game.Show());
		Assert.Equal(0, GoodNum(girl.star_up_good_id));
		Assert.Equal(0, Prop("coin"));
		Assert.Equal(1, Prop("hero_star_up_count"));

		// another girl: summoned, then roses (50 each) until she levels (girl-1 needs 100 at level 1)
		SelectGirlItem other = girls.girlCollectionCtrl.gridItems.Find(g => g.girlId == "girl-1");
		Give(ud => { ud.AddGood(other.girlModel.star_up_good_id, other.girlModel.summon_cost_good_num); ud.AddGood("113", 3); });
		Click(other.gameObject);
		Assert.Same(other, girls.currentGirl);
		Click(girls.summonHeroBtn);
		Answer(true);
		Assert.True(Wait(() => Player.GetGrowHero("girl-1") != null));
		GrowHero girl1 = Player.GetGrowHero("girl-1");
		Click(girls.girlDetailCtrl.sendFlowerBtn.gameObject);
		GirlSendFlowerPage flowers = Page<GirlSendFlowerPage>();
		FlowerItem rose = Shown<FlowerItem>(flowers.grid)[0];
		Click(rose.btn);
		Assert.True(Wait(() => girl1.instHero.level == 2), game.Show());
		Assert.Equal(1, GoodNum("113"));
		Assert.Equal(0, girl1.instHero.exp);
		// the last rose adds its exp without a level
		Click(rose.btn);
		Assert.True(Wait(() => GoodNum("113") == 0), game.Show());
		Assert.Equal(2, girl1.instHero.level);
		Assert.Equal(50, girl1.instHero.exp);
		Click(rose.btn);
		Assert.Contains("物品不足", game.Show());
		flowers.Close();
		Assert.Empty(game.exceptions);
	}
}
