/*
 * More of the economy, reward and social jobs (J33-J39): the branches MiscJobTests.cs does not take. Same class,
 * constructor and helpers as there.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Communication;
using GameServerStub;
using Grow;
using MILAREL.UI;
using UnityEngine;
using Xunit;
using static GameFixture;

public partial class MiscJobTests
{
	/// <summary>Sends a sync as the game's pages do and waits for the server's echo.</summary>
	void Sync(CSSyncInstData data)
	{
		bool done = false;
		GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.Normal, (bool ok) => done = ok);
		Assert.True(game.WaitFor(() => done, 10), "sync not echoed");
	}

	// ---- J33 shops ----

	// J33: a list past its refresh time is replaced free when the shop opens (sealed items back, no ruby, the paid
	// refresh count kept); past the last cost row the paid refresh costs the last row's price.
	[Fact]
	public void ShopPastRefreshTimeRefreshesFreeAndCostStopsAtLastRow()
	{
		game.EnterHub("misc2-shop");
		Grant("coin", 5000);
		BuyFirstShopItem();
		GrowShopData data = Player.shopTypeDatas[1];
		Assert.True(game.WaitFor(() => data.currentSealItems.Count == 1, 10), "not bought");
		UIPageManager.Instance.ClosePagesRetainBottom();

		PBInstPlayerShop shop = ProtoBuf.Serializer.DeepClone(data.instPlayerShop);
		shop.nextFreshTime = ServerTimerTool.Cs2JavaTime(ServerTimerTool.CurrentTime.AddHours(-1));
		shop.freshCount = 5;
		Sync(new CSSyncInstData { updateInstPlayerShops = { shop } });

		Click(Fun + "shopBtn");
		ShopPage page = Assert.IsType<ShopPage>(game.CurPage);
		Assert.True(game.WaitFor(() => data.nextFreshTime > ServerTimerTool.CurrentTime, 10), "expired list not refreshed");
		Assert.Empty(data.currentSealItems);
		Assert.Equal(5, data.instPlayerShop.freshCount);
		Assert.Equal(0, Num("ruby"));
		Assert.Equal("50", page.freshCost.text);      // rows 10/20/50: the fifth refresh costs 50
	}

	// J33: the shop's right button steps to the 少侠酒 shop, which sells for 少侠酒, and then to the 神女酒 shop.
	[Fact]
	public void ShopStepsToTheWineShopsAndBuysWithHeroWine()
	{
		game.EnterHub("misc2-shop-wine");
		Grant("hero_val", 100);
		Click(Fun + "shopBtn");
		ShopPage page = Assert.IsType<ShopPage>(game.CurPage);
		Assert.True(game.WaitFor(() => page.pool.index == 6, 10), "shop list not filled");
		Click("UIPageManager/ShopPage/rightBtn");
		Assert.True(game.WaitFor(() => page.shopTitle.text == "少侠酒馆", 10), "hero wine shop not shown");
		Assert.Equal("100", page.huobiNum.text);
		DictShopNormal.Model model = page.pool.items[0].shopModel;
		Assert.Equal("hero_val", model.huobi);
		long goods = Player.GetGrowNum(model.class_id, model.prop_id, model.obj_id);
		Click(PathOf(page.pool.items[0].buyBtn));
		Assert.True(game.WaitFor(() => Num("hero_val") == 100 - model.cost, 10), "hero wine not paid");
		Assert.Equal(goods + model.num, Player.GetGrowNum(model.class_id, model.prop_id, model.obj_id));

		Click("UIPageManager/ShopPage/rightBtn");
		Assert.True(game.WaitFor(() => page.shopTitle.text == "神女祠", 10), "girl wine shop not shown");
		Assert.Equal("girl_val", page.pool.items[0].shopModel.huobi);
	}

	// ---- J35 mail ----

	/// <summary>The server's record of the logged-in player (the stand-in keeps it private).</summary>
	ServerPlayer ServerSide()
	{
		FieldInfo field = typeof(GameServer).GetField("players", BindingFlags.Instance | BindingFlags.NonPublic);
		return ((Dictionary<long, ServerPlayer>)field.GetValue(game.server))[Player.instPlayer.id];
	}

	MailDetailPage OpenMail(string title)
	{
		MailItem item = game.CurPage.GetComponentsInChildren<MailItem>().First(i => i.instData.instMail.title == title);
		Click(PathOf(item.btn));
		Assert.True(game.WaitFor(() => game.CurPage is MailDetailPage, 10), "mail not opened");
		return (MailDetailPage)game.CurPage;
	}

	// J35: two server mails come with the hub's tick (20018); one without reward can be deleted at once, one with
	// reward only after claiming, and once claimed it offers no second claim.
	[Fact]
	public void TickMailsClaimThenDeleteAndPlainMailDeletes()
	{
		game.EnterHub("misc2-mail");
		ServerPlayer server = ServerSide();
		game.server.SendMail(server, "公告", "无奖励", string.Empty);
		game.server.SendMail(server, "补偿", "补偿金币", "player,coin,,300");
		game.Frames(21);                              // the hub asks for the tick at most every 20 s when resumed
		Click(Fun + "signBtn");
		game.CurPage.Close();
		Assert.True(game.WaitFor(() => Player.mails.Count == 2, 10), "tick mails not received");

		Click(Fun + "mailBtn");
		MailDetailPage plain = OpenMail("公告");
		Assert.False(plain.lingquBtn.activeSelf);
		Assert.True(plain.deleteBtn.activeSelf);
		Click("UIPageManager/MailDetailPage/deleteBtn");
		Assert.True(game.WaitFor(() => Player.mails.Count == 1, 10), "plain mail not deleted");

		long coin = Num("coin");
		MailDetailPage paid = OpenMail("补偿");
		Assert.False(paid.deleteBtn.activeSelf);      // rewards not taken yet
		Click("UIPageManager/MailDetailPage/lingquBtn");
		Assert.True(game.WaitFor(() => game.CurPage is RewardPage, 10), "reward not claimed");
		game.CurPage.Close();
		Assert.Equal(coin + 300, Num("coin"));
		Assert.False(paid.lingquBtn.activeSelf);      // no second claim
		Assert.True(paid.deleteBtn.activeSelf);
		Click("UIPageManager/MailDetailPage/deleteBtn");
		Assert.True(game.WaitFor(() => Player.mails.Count == 0, 10), "claimed mail not deleted");
	}

	// ---- J37 tasks ----

	// J37: the sect list shows only the sect tab; claiming a task that has a next order moves the group to it
	// (not finished) and pays the reward.
	[Fact]
	public void SectTaskClaimMovesToNextOrder()
	{
		game.EnterHub("misc2-task-s");
		Grant("menpai_gongxian", 50);
		TaskPage page = (TaskPage)UIPageManager.Instance.OpenPage("TaskPage", "openIndex=2");
		Assert.Equal(1, page.GetComponentsInChildren<ToggleHelper>().Length);
		TaskItem item = page.poolCtrl.items.First(i => i.gameObject.activeSelf && i.growTask.modelData.id == "task-s-1");
		Assert.Equal("领取", item.btnText.text);
		Click(PathOf(item.btn));
		Assert.True(game.WaitFor(() => Num("menpai_weiwang") == 50, 10), "task reward not given");
		GrowTask task = Player.GetGrowTask("menpai-gongxian");
		Assert.Equal("task-s-2", task.modelData.id);
		Assert.Equal((int)TaskState.cun_zai, task.GetRealState());   // 200 contribution asked
	}

	// J37: "go" of an unfinished main task of kind open_ui opens the page it names.
	[Fact]
	public void MainTaskGoOpensItsPage()
	{
		game.EnterHub("misc2-task-m");
		Click(Fun + "zhuxianBtn");
		TaskPage page = Assert.IsType<TaskPage>(game.CurPage);
		Click(PathOf(page.GetComponentsInChildren<ToggleHelper>(true)[1].gameObject));
		TaskItem item = page.poolCtrl.items.First(i => i.gameObject.activeSelf && i.growTask.modelData.id == "task-m-7");
		Assert.Equal("前往", item.btnText.text);
		Click(PathOf(item.btn));
		Assert.IsType<ChapterLayerPage>(game.CurPage);
	}

	// ---- J38 settings ----

	// J38: the tabs switch back (the shown tab stays on when clicked again); one-click resolve of white equips
	// takes only the free white ones and pays their coin.
	[Fact]
	public void SettingsTabsSwitchBackAndResolveTakesFreeWhiteEquips()
	{
		game.EnterHub("misc2-resolve");
		UpdateData gift = new UpdateData();
		gift.Add("equip", string.Empty, "3015", 2);
		gift.Add("equip", string.Empty, "3001", 1);
		Sync(gift.ToNetData());
		List<GrowEquip> whites = Player.equips.Values.Where(e => e.instEquip.heroUid == 0 && e.modelData.qulity == 10).ToList();
		Assert.Equal(2, whites.Count);
		UpdateData back = new UpdateData();
		whites.ForEach(e => back.Add(e.Cost()));
		long coin = Num("coin") + back.ToDropData().Where(d => d.propName == "coin").Sum(d => (long)d.objNum);

		Click("UIPageManager/MainPage/topCtrl/clickMenuBtn");
		SettingPage page = Assert.IsType<SettingPage>(game.CurPage);
		Click("UIPageManager/SettingPage/toggleGroup/Toggle_1");
		Click("UIPageManager/SettingPage/toggleGroup/Toggle_0");
		Assert.True(page.palyerInfoUI.gameObject.activeSelf);
		Assert.False(page.setttingUI.gameObject.activeSelf);
		Click("UIPageManager/SettingPage/toggleGroup/Toggle_0");
		Assert.Contains("Toggle_0 [toggle on]", game.Show());

		Click("UIPageManager/SettingPage/toggleGroup/Toggle_1");
		Click("UIPageManager/SettingPage/setttingUI/coinWhithBtn");
		Assert.True(game.WaitFor(() => game.CurPage is RewardPage, 10), "not resolved");
		Assert.Equal(coin, Num("coin"));
		Assert.DoesNotContain(Player.equips.Values, e => e.instEquip.heroUid == 0 && e.modelData.qulity == 10);
		Assert.Contains(Player.equips.Values, e => e.modelData.id == "3001");
	}

	// ---- J39 chat ----

	// J39: a click on one's own name in the chat offers neither view nor private chat.
	[Fact]
	public void ChatOwnNameOffersNothing()
	{
		game.EnterHub("misc2-chat");
		Click("UIPageManager/MainPage/chatCtrl/openBtn");
		Assert.Equal("", game.Run("type UIPageManager/MainPage/chatCtrl/cahtContent 自言自语"));
		Click("UIPageManager/MainPage/chatCtrl/sendBtn");
		ChatCtrl chat = UIPageManager.Instance.GetPage<MainPage>().chatCtrl;
		ChatItemUI own = null;
		Assert.True(game.WaitFor(() => (own = chat.chatWorldItempool.items.LastOrDefault(i => i.gameObject.activeSelf && i.info.baseInfo.chatContent == "自言自语")) != null, 10), "own message not shown");
		int boxes = UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>().Length;
		Click(PathOf(own.targetName.gameObject));
		Assert.Equal(boxes, UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>().Length);
		Assert.Equal(0, chat.toggleGroupComponent.GetCurrentToggleIndex());
	}
}
