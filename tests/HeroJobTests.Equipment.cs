/*
 * Jobs of equipment, crafting, resolve/forge and the bag (J20-J23), played as the program joins them: pages opened
 * through UIPageManager or their buttons, results checked in the player's state after the server stand-in's echo.
 * What a new player lacks is given by a sync the test sends (as HeroJobTests does).
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Grow;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class with HeroJobTests.cs, whose constructor and helpers (EnterHub, Give, Click, Answer...) it uses.
public partial class HeroJobTests
{
	static T Page<T>() where T : UIPage
	{
		return UIPageManager.Instance.GetPage<T>();
	}

	/// <summary>The active children of a grid (pool items shown) as T.</summary>
	static List<T> Shown<T>(Component grid) where T : Component
	{
		List<T> items = new List<T>();
		for (int i = 0; i < grid.transform.childCount; i++)
			if (grid.transform.GetChild(i).gameObject.activeSelf && grid.transform.GetChild(i).GetComponent<T>() != null)
				items.Add(grid.transform.GetChild(i).GetComponent<T>());
		return items;
	}

	static GrowEquip Equip(string equipId)
	{
		List<GrowEquip> list = Player.GetGrowEquips(equipId);
		return list == null || list.Count == 0 ? null : list[0];
	}

	[Fact]
	public void J20_EquipStarUpGemsInOutUnequipAndRestore()
	{
		EnterHub("equip-j20");
		Give(ud => { ud.AddEquip("3004", 1); ud.AddEquip("3016", 1); ud.AddPlayerPropVal("coin", 100); ud.AddGood("114", 1); });
		GrowHero main = Player.GetGrowHero(Player.mainHeroId);
		UIPageManager.Instance.OpenPage("EquipPage", "heroId=" + Player.mainHeroId + "&equipPos=2&magic=False");
		EquipPage page = Page<EquipPage>();
		EquipIntelationItem item = Shown<EquipIntelationItem>(page.grid).Find(i => i.growEquip.instEquip.equipId == "3004");
		Assert.NotNull(item);
		Click(item.equipBtn);
		Assert.True(Wait(() => Page<EquipPage>() == null), game.Show());
		GrowEquip dress = Equip("3004");
		Assert.Equal(main.instHero.id, dress.instEquip.heroUid);

		UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + dress.instEquip.id + "&pid=" + Player.instPlayer.id);
		EquipDetailPage detail = Page<EquipDetailPage>();
		// gem in (tab 0), then out
		EquipInsertGoodPos pos = Shown<EquipInsertGoodPos>(detail.insertGrid)[0];
		Click(pos.gameObject);
		EquipInsertGoodPage insert = Page<EquipInsertGoodPage>();
		Assert.NotNull(insert);
		Click(Shown<EquipInsertGoodItem>(insert.grid)[0].useBtn);
		Assert.True(Wait(() => dress.instEquip.baoshiGoods == "0=114,"), dress.instEquip.baoshiGoods);
		Assert.Equal(0, GoodNum("114"));
		Click(detail.levelupBtn);
		Assert.True(Wait(() => GoodNum("114") == 1));
		Assert.Equal("", dress.baoshiGoods[0] ?? "");

		// star-up (tab 1): 100 coin, then refused without coin
		detail.toggleGroup.OpenWithToggleIndex(1);
		Click(detail.startupBtn);
		Assert.True(Wait(() => dress.instEquip.starLev == 2), game.Show());
		Assert.Equal(0, Prop("coin"));
		Click(detail.startupBtn);
		Assert.Contains("材料不足，无法共鸣", game.Show());

		// unequip from the head item, then restore the free equip
		Click(detail.detailItemPrefab.dropBtn);
		Assert.True(Wait(() => Page<EquipDetailPage>() == null), game.Show());
		Assert.True(dress.instEquip.heroUid <= 0);
		UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + dress.instEquip.id + "&pid=" + Player.instPlayer.id);
		detail = Page<EquipDetailPage>();
		Click(detail.costBtn);
		Answer(true);
		Assert.True(Wait(() => dress.instEquip.starLev == 1), game.Show());
		// its gem slots empty and star 1 again, it has nothing to restore
		Click(detail.costBtn);
		Assert.Contains("已经是初始状态，无法还原", game.Show());
	}

	[Fact]
	public void J21_CraftFromEquipmentAndFromBagItem()
	{
		EnterHub("equip-j21");
		Give(ud => { ud.AddEquip("3001", 1); ud.AddGood("111", 1); ud.AddPlayerPropVal("coin", 1000); ud.AddGood("110", 9); });
		GrowEquip sword = Equip("3001");
		UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + sword.instEquip.id + "&pid=" + Player.instPlayer.id);
		Click(Page<EquipDetailPage>().advanceBtn);
		EquipCBAPage cba = Page<EquipCBAPage>();
		Assert.Equal("3012", cba.modelData.id);
		Click(cba.buildBtn);
		Assert.True(Wait(() => Page<EquipCBAPage>() == null), game.Show());
		Assert.NotNull(Equip("3012"));
		Assert.Equal(0, GoodNum("111"));
		Assert.Equal(0, Prop("coin"));

		// from the bag's equip shard: 10 shards + 2000 coin make a new 龙泉剑
		UIPageManager.Instance.OpenPage("EquipCBAPage", "targetId=3014");
		cba = Page<EquipCBAPage>();
		Click(cba.buildBtn);
		Assert.Contains("材料不足", game.Show());
		cba.Close();
		Give(ud => { ud.AddGood("110", 1); ud.AddPlayerPropVal("coin", 2000); });
		UIPageManager.Instance.OpenPage("EquipCBAPage", "targetId=3014");
		Click(Page<EquipCBAPage>().buildBtn);
		Assert.True(Wait(() => Equip("3014") != null), game.Show());
		Assert.Equal(0, GoodNum("110"));
		Assert.Equal(0, Prop("coin"));

		// from the bag's 图谱 (no equip given): the owned 青锋剑 is the one advanced, not kept
		Give(ud => { ud.AddEquip("3001", 1); ud.AddGood("111", 1); ud.AddPlayerPropVal("coin", 1000); });
		UIPageManager.Instance.OpenPage("EquipCBAPage", "targetId=3012");
		Click(Page<EquipCBAPage>().buildBtn);
		Assert.True(Wait(() => Equip("3001") == null), game.Show());
		Assert.Equal(2, Player.GetGrowEquips("3012").Count);
	}

	[Fact]
	public void J23_BagOpensBoxIntoItsDrops()
	{
		EnterHub("equip-j23");
		Give(ud => ud.AddGood("103", 1));
		MainPage hub = Page<MainPage>();
		Click(hub.bagBtn.gameObject);
		MainBagSubPage bag = null;
		for (int i = 0; i < hub.subPageTrans.transform.childCount; i++)
			if (hub.subPageTrans.transform.GetChild(i).name == "MainBagSubPage")
				bag = hub.subPageTrans.transform.GetChild(i).GetComponent<MainBagSubPage>();
		BagItemComponent item = Shown<BagItemComponent>(bag.rewardComponent.grid).Find(b => b.goodId == "103");
		Assert.NotNull(item);
		Click(item.gameObject);
		Click(bag.growitemDetalComponentParentTrans.GetChild(0).GetComponent<GrowItemDetailComponent>().useBtn);
		Assert.True(Wait(() => GoodNum("103") == 0), game.Show());
		Assert.Equal(500, Prop("coin"));
		Assert.Equal(2, GoodNum("101"));
		Assert.NotNull(Equip("3015"));
	}

	[Fact]
	public void J22_ResolveEquipsThenForgeNeedsEquipValAndRerollSpendsRuby()
	{
		EnterHub("equip-j22");
		Give(ud => { ud.AddEquip("3015", 1); ud.AddEquip("3016", 1); });
		UIPageManager.Instance.OpenPage("CostItemPage", "openType=equip");
		CostItemPage page = Page<CostItemPage>();
		// the free equips fill the slots; an empty slot opens the choice with them already picked
		Click(page.equipCostCtrl.equipCostSolts[2].addBtn);
		SelectCostItemPage select = Page<SelectCostItemPage>();
		Assert.NotNull(select);
		Click(select.sureClickBtn);
		Assert.Null(Page<SelectCostItemPage>());
		Click(page.equipCostCtrl.costEquipBtn);
		Assert.True(Wait(() => Equip("3015") == null && Equip("3016") == null), game.Show());
		Assert.Equal(40, Player.equip_val);
		Assert.Equal(400, Prop("coin"));
		Assert.Equal(1, Prop("resolve_equip_count"));

		// forge: an equip_val equip (3002 costs 150, 3013 200)
		page.toggleGroupComponent.OpenWithToggleIndex(6);
		game.Frames(0.5f);
		string target = Player.instPlayerProps["current_save_build_equip_id"].instPlayerProp.propVal;
		Click(page.equipBuildCtrl.buildBtn);
		Assert.Contains("练气值不足", game.Show());
		Give(ud => { ud.AddPlayerPropVal("equip_val", target == "3013" ? 160 : 110); ud.AddPlayerPropVal("ruby", 50); });
		Click(page.equipBuildCtrl.buildBtn);
		Assert.True(Wait(() => Equip(target) != null), game.Show());
		Assert.Equal(0, Player.equip_val);
		Click(page.equipBuildCtrl.refreshBtn);
		Assert.True(Wait(() => Prop("ruby") == 0), game.Show());
		// with no ruby left the reroll is refused and the target stays
		target = Player.instPlayerProps["current_save_build_equip_id"].instPlayerProp.propVal;
		Click(page.equipBuildCtrl.refreshBtn);
		Assert.Contains("灵石不足", game.Show());
		Assert.Equal(target, Player.instPlayerProps["current_save_build_equip_id"].instPlayerProp.propVal);
	}

	// J22: the shard tab's slots show the chosen shards; resolving takes them from the bag and pays their hero's
	// resolve value over the shards its summon takes (赵灵儿: 30 over 30, so 30 shards give 30 hero_val)
	[Fact]
	public void J22_ResolveShardsPaysTheirMadeFromsValue()
	{
		EnterHub("equip-j22-shard");
		Give(ud => ud.AddGood("104", 30));
		UIPageManager.Instance.OpenPage("CostItemPage", "openType=good_hero_suit");
		CostItemPage page = Page<CostItemPage>();
		Click(page.goodCostCtrl.equipCostSolts[0].addBtn);
		SelectCostItemPage select = Page<SelectCostItemPage>();
		Click(Shown<BagItemComponent>(select.subSelectItemsComponent.grid).Find(b => b.goodId == "104").gameObject);
		Click(select.sureClickBtn);
		Assert.Equal("104", page.goodCostCtrl.equipCostSolts[0].bagItem.goodId);
		Click(page.goodCostCtrl.costEquipBtn);
		Assert.True(Wait(() => GoodNum("104") == 0), game.Show());
		Assert.Equal(30, Prop("hero_val"));
		Assert.Equal(1, Prop("resolve_hero_chip_count"));
		Assert.Equal(string.Empty, page.goodCostCtrl.equipCostSolts[0].bagItem.goodId);
	}
}
