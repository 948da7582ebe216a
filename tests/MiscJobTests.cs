/*
 * The economy, reward, social and system jobs (J33-J41) as a player drives them from the main hub: shops, recharge
 * and VIP, mail, daily sign-in, tasks, settings and gift code, chat, the guide and the pause notifications. Each test
 * starts its own player on the shared game (GameFixture) and checks the player's records after the server's echo.
 * Pages have no close button here (it lives in the prefab): a test closes a page by UIPage.Close as that button does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Communication;
using GameServerStub;
using Grow;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static GameFixture;

[Collection("Game")]
public partial class MiscJobTests : IDisposable
{
	const string Fun = "UIPageManager/MainPage/subPageTrans/MainFunSubPage/";
	readonly GameFixture game;

	public MiscJobTests(GameFixture game)
	{
		this.game = game;
		Dispose();
	}

	/// <summary>Leaves the hub as the next test expects it (before and after): only the main page open.</summary>
	public void Dispose()
	{
		if (UIPageManager.Instance != null && UIPageManager.Instance.GetPage<MainPage>() != null)
			UIPageManager.Instance.ClosePagesRetainBottom();
	}

	static GrowFullPlayer Player
	{
		get { return GrowFun.Ins.growFullPlayer; }
	}

	static long Num(string prop)
	{
		return Player.GetGrowNum("player", prop, string.Empty);
	}

	void Click(string path)
	{
		Assert.Equal("", game.Run("click " + path));
	}

	/// <summary>Gives the player currency by a sync as a reward would (the new player has none).</summary>
	void Grant(string prop, int num)
	{
		UpdateData update = new UpdateData();
		update.Add("player", prop, string.Empty, num);
		bool done = false;
		GrowNet.PushSyncInstData(update.ToNetData(), GrowNet.CSMessageType.mail_lingqu, (bool ok) => done = ok);
		Assert.True(game.WaitFor(() => done, 10));
	}

	/// <summary>Opens the hub's shop and buys its first item; returns the item bought.</summary>
	ShopItem BuyFirstShopItem()
	{
		Click(Fun + "shopBtn");
		ShopPage shop = Assert.IsType<ShopPage>(game.CurPage);
		Assert.True(game.WaitFor(() => shop.pool.index == 6, 10), "shop list not filled");
		ShopItem item = shop.pool.items[0];
		Click(PathOf(item.buyBtn));
		return item;
	}

	// J33: the coin shop lists six items, buys with coin and refreshes for ruby at the rising cost; refused without either.
	[Fact]
	public void ShopBuysWithCoinAndRefreshesForRuby()
	{
		game.EnterHub("misc-shop");
		Click(Fun + "shopBtn");
		ShopPage shop = Assert.IsType<ShopPage>(game.CurPage);
		Assert.True(game.WaitFor(() => shop.pool.index == 6, 10), "shop list not filled");
		GrowShopData data = Player.shopTypeDatas[1];
		Click(PathOf(shop.pool.items[0].buyBtn));
		Assert.Contains("货币不足！", game.Show());
		Assert.Empty(data.currentSealItems);

		Grant("coin", 5000);
		Grant("ruby", 15);
		ShopItem item = shop.pool.items[0];
		DictShopNormal.Model model = item.shopModel;
		long goods = Player.GetGrowNum(model.class_id, model.prop_id, model.obj_id);
		Click(PathOf(item.buyBtn));
		Assert.True(game.WaitFor(() => Num("coin") == 5000 - model.cost, 10), "coin not paid");
		Assert.Contains(model.id, data.currentSealItems);
		Assert.Equal(goods + model.num, Player.GetGrowNum(model.class_id, model.prop_id, model.obj_id));
		Assert.Equal(1, Player.instPlayerProps["shop_buy_count"].instPlayerProp.dayliCount);

		Click("UIPageManager/ShopPage/freshBtn");
		Assert.True(game.WaitFor(() => Num("ruby") == 5, 10), "refresh not paid");
		Assert.Equal(1, data.instPlayerShop.freshCount);
		Assert.Empty(data.currentSealItems);
		Click("UIPageManager/ShopPage/freshBtn");      // the second costs 20 ruby
		Assert.Contains("货币不足,无法刷新", game.Show());
		game.Frames(1);
		Assert.Equal(1, data.instPlayerShop.freshCount);
	}

	// J33 rule: the sect shops take their own currency (sect contribution), so coin does not buy there.
	[Fact]
	public void SectShopRefusesWithoutContribution()
	{
		game.EnterHub("misc-shop6");
		Grant("coin", 5000);
		ShopPage shop = (ShopPage)UIPageManager.Instance.OpenPage("ShopPage", "shopType=6");
		Assert.True(game.WaitFor(() => shop.pool.index > 0, 10), "sect shop list not filled");
		Assert.Equal("menpai_gongxian", shop.pool.items[0].shopModel.huobi);
		Click(PathOf(shop.pool.items[0].buyBtn));
		Assert.Contains("货币不足！", game.Show());
		game.Frames(1);
		Assert.Empty(Player.shopTypeDatas[6].currentSealItems);
		Assert.Equal(5000, Num("coin"));
	}

	// J34: the recharge list shows the items; buying makes an order the server leaves unpaid, so no ruby comes.
	[Fact]
	public void RechargeOrderStaysUnpaid()
	{
		game.EnterHub("misc-pay");
		Click("UIPageManager/MainPage/topCtrl/clickRubyBtn");
		Assert.IsType<RechargeRubyPage>(game.CurPage);
		string screen = game.Show();
		Assert.Contains("60灵石", screen);
		Assert.Contains("月卡", screen);
		Click("UIPageManager/RechargeRubyPage/grid/rechargeItemPrefab(Clone)#1/btn");
		game.Frames(12);                              // the order poll checks every 10 s
		Assert.Equal(0, Num("ruby"));
		Assert.Equal(0, Num("huiyuan_val"));

		Click("UIPageManager/RechargeRubyPage/vipPageBtn");
		Assert.IsType<VipPage>(game.CurPage);
		Assert.Contains("VIP等级：0", game.Show());
	}

	// J34 rule: a paid order is credited once with the first-buy double. Only here is billing made to answer "paid".
	[Fact]
	public void PaidOrderCreditsRubyOnce()
	{
		game.EnterHub("misc-paid");
		FieldInfo field = typeof(GameServer).GetField("handlers", BindingFlags.Instance | BindingFlags.NonPublic);
		var handlers = (Dictionary<int, Func<ServerPlayer, object, ProtoBuf.IExtensible>>)field.GetValue(game.server);
		var unpaid = handlers[OpDefine.CSCheckPay];
		int checks = 0;
		handlers[OpDefine.CSCheckPay] = (p, b) =>
		{
			checks++;
			CSCheckPay cs = (CSCheckPay)b;
			return new SCCheckPay { checkState = SDKOrderTick.paidState, orderid = cs.orderid, rechargeItemId = "1" };
		};
		try
		{
			Click("UIPageManager/MainPage/topCtrl/clickRubyBtn");
			Click("UIPageManager/RechargeRubyPage/grid/rechargeItemPrefab(Clone)/btn");
			Assert.True(game.WaitFor(() => Num("ruby") > 0, 20), "paid order not credited");
			DictRecharge.Model model = DictDataManager.Instance.dictRecharge.GetModel("1");
			Assert.Equal(model.ruby * 2, Num("ruby"));
			game.Frames(11);
			Assert.Equal(1, checks);                  // closed once credited
			Assert.Equal(model.ruby * 2, Num("ruby"));
		}
		finally
		{
			handlers[OpDefine.CSCheckPay] = unpaid;
		}
	}

	// J38 gift code + J35 mail: a wrong code is refused, the right one mails its reward once; the mail is read,
	// claimed and deleted.
	[Fact]
	public void GiftCodeMailIsReadClaimedAndDeleted()
	{
		game.EnterHub("misc-mail");
		Click("UIPageManager/MainPage/topCtrl/clickMenuBtn");
		Click("UIPageManager/SettingPage/toggleGroup/Toggle_1");
		Assert.Equal("", game.Run("type UIPageManager/SettingPage/setttingUI/libaoCode WRONG"));
		Click("UIPageManager/SettingPage/setttingUI/btnLibaoBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("兑换码无效"), 10));
		Assert.Equal("", game.Run("type UIPageManager/SettingPage/setttingUI/libaoCode " + game.server.settings.giftCode));
		Click("UIPageManager/SettingPage/setttingUI/btnLibaoBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("兑换成功"), 10));
		Click("UIPageManager/SettingPage/setttingUI/btnLibaoBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("兑换码已使用"), 10));

		Click("UIPageManager/SettingPage/returnLoginBtn");
		game.EnterHub("misc-mail");                   // the mail comes with the next login
		GrowMail mail = Assert.Single(Player.mails.Values);
		Click(Fun + "mailBtn");
		Click("UIPageManager/MailPage/grid/mailItem(Clone)/btn");
		Assert.True(game.WaitFor(() => game.CurPage is MailDetailPage, 10), "mail not opened");
		Assert.Equal(1, Player.mails[mail.instMail.id].instMail.state);
		Click("UIPageManager/MailDetailPage/lingquBtn");
		Assert.True(game.WaitFor(() => game.CurPage is RewardPage, 10), "reward not claimed");
		Assert.Equal(10000, Num("coin"));
		Assert.Equal(100, Num("ruby"));
		Assert.Equal(2, Player.mails[mail.instMail.id].instMail.state);
		game.CurPage.Close();
		Click("UIPageManager/MailDetailPage/deleteBtn");
		Assert.True(game.WaitFor(() => Player.mails.Count == 0, 10), "mail not deleted");
		Assert.IsType<MailPage>(game.CurPage);
	}

	// J36: today's slot is signed once for its reward; a second sign the same day changes nothing.
	[Fact]
	public void SignOncePerDay()
	{
		game.EnterHub("misc-sign");
		Click(Fun + "signBtn");
		Assert.IsType<SignPage>(game.CurPage);
		DictRewardSign.Model today = DictDataManager.Instance.dictRewardSign.GetModels(ServerTimerTool.CurrentTime.Month)[0];
		long before = Player.GetGrowNum(today.class_id, today.prop_id, today.obj_id);
		Click("UIPageManager/SignPage/signBtn");
		PBInstPlayerProp sign = null;
		Assert.True(game.WaitFor(() => (sign = Player.instPlayerProps["sign_count"].instPlayerProp).dayliCount == 1, 10), "not signed");
		Assert.Equal(1, sign.monthCount);
		Assert.Equal(before + today.obj_num, Player.GetGrowNum(today.class_id, today.prop_id, today.obj_id));
		Click("UIPageManager/SignPage/signBtn");
		game.Frames(1);
		Assert.Equal(1, Player.instPlayerProps["sign_count"].instPlayerProp.monthCount);
		Assert.Equal(before + today.obj_num, Player.GetGrowNum(today.class_id, today.prop_id, today.obj_id));
	}

	// J37: a finished daily task (one shop buy) gives its reward once; an unfinished one's "go" opens its place.
	[Fact]
	public void TaskClaimAndGo()
	{
		game.EnterHub("misc-task");
		Grant("coin", 5000);
		BuyFirstShopItem();
		Assert.True(game.WaitFor(() => Player.instPlayerProps["shop_buy_count"].instPlayerProp.dayliCount == 1, 10), "not bought");
		UIPageManager.Instance.ClosePagesRetainBottom();
		long coin = Num("coin");

		Click(Fun + "zhuxianBtn");
		TaskPage page = Assert.IsType<TaskPage>(game.CurPage);
		TaskItem shopTask = page.poolCtrl.items.First(i => i.gameObject.activeSelf && i.growTask.modelData.id == "task-d-4");
		Assert.Equal("领取", shopTask.btnText.text);
		Click(PathOf(shopTask.btn));
		Assert.True(game.WaitFor(() => Num("coin") == coin + 100, 10), "task reward not given");
		Assert.Equal((int)TaskState.ke_hu_qu_yi_wan_cheng, Player.GetGrowTask("day-shop").GetRealState());
		game.CurPage.Close();                         // the reward page
		Assert.Equal("已领取", shopTask.btnText.text);

		TaskItem battleTask = page.poolCtrl.items.First(i => i.gameObject.activeSelf && i.growTask.modelData.id == "task-d-1");
		Assert.Equal("前往", battleTask.btnText.text);
		Click(PathOf(battleTask.btn));                // open_main_sub_ui ShowBatleSub
		Assert.IsType<MainPage>(game.CurPage);
		Assert.IsType<MainBattleSubPage>(game.CurPage.CurSubPage);
	}

	// J38: player info, kept volume / texture / auto-resolve settings, the rank and notice buttons.
	[Fact]
	public void SettingsAreKeptAndButtonsOpenTheirPages()
	{
		game.EnterHub("misc-set");
		Click("UIPageManager/MainPage/topCtrl/clickMenuBtn");
		SettingPage page = Assert.IsType<SettingPage>(game.CurPage);
		Assert.Contains("角色ID:", game.Show());
		Assert.Contains(Player.instPlayer.id.ToString(), game.Show());
		Click("UIPageManager/SettingPage/toggleGroup/Toggle_1");
		page.setttingUI.music.value = 0.25f;
		for (int i = 0; i < 3; i++)                 // the prefab's texture levels
			page.setttingUI.dropDown.options.Add(new UnityEngine.UI.Dropdown.OptionData("level " + i));
		page.setttingUI.dropDown.value = 2;
		Assert.Equal("", game.Run("toggle UIPageManager/SettingPage/setttingUI/autoWhiteTog"));
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("music", 1));
		Assert.Equal(2, CacheData.GetTextureLevel());
		Assert.True(CacheData.GetAutoCostEquipQulity(Player.instPlayer.id, 10));
		Assert.False(CacheData.GetAutoCostEquipQulity(Player.instPlayer.id, 11));

		Click("UIPageManager/SettingPage/rankBtn");
		Assert.IsType<PlayerRankPage>(game.CurPage);
		game.CurPage.Close();
		Click("UIPageManager/SettingPage/gonggaoBtn");
		Assert.Contains("webView", game.Show());
		PlayerPrefs.SetFloat("music", 1);
	}

	// J39: a world message reaches another player; a private one goes only between the two.
	[Fact]
	public void ChatWorldAndPrivate()
	{
		game.EnterHub("misc-chat-a");
		string nameA = Player.instPlayer.name;
		Click("UIPageManager/MainPage/chatCtrl/openBtn");
		Assert.Equal("", game.Run("type UIPageManager/MainPage/chatCtrl/cahtContent 道友好"));
		Click("UIPageManager/MainPage/chatCtrl/sendBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("道友好"), 10), "own world message not shown");

		game.EnterHub("misc-chat-b");
		Click("UIPageManager/MainPage/chatCtrl/openBtn");
		ChatCtrl chat = UIPageManager.Instance.GetPage<MainPage>().chatCtrl;
		chat.toggleGroupComponent.OpenWithToggleIndex(0);
		ChatItemUI fromA = null;
		Assert.True(game.WaitFor(() => (fromA = chat.chatWorldItempool.items.LastOrDefault(i => i.gameObject.activeSelf && i.info.sendNickName == nameA)) != null, 10), "world message not received");
		Click(PathOf(fromA.targetName.gameObject));
		Click("UIBoxManager/UIMessageBox/noBtn");      // 私聊
		Assert.Equal(2, chat.toggleGroupComponent.GetCurrentToggleIndex());
		Assert.Equal("", game.Run("type UIPageManager/MainPage/chatCtrl/cahtContent 私下一叙"));
		Click("UIPageManager/MainPage/chatCtrl/sendBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("对[" + nameA + "]说:"), 10), "private message not sent");

		game.EnterHub("misc-chat-a");
		chat = UIPageManager.Instance.GetPage<MainPage>().chatCtrl;
		chat.toggleGroupComponent.OpenWithToggleIndex(2);
		Assert.True(game.WaitFor(() => chat.chatPrivateItempool.items.Any(i => i.gameObject.activeSelf && i.info.baseInfo.chatContent == "私下一叙"), 10), "private message not received");
	}

	// J40: with open_guide set, the new player's guide unit says its word, highlights the hub's task button until it is
	// clicked, opens the task page and tips; each step (20030) and the unit's end (20028) are kept by the server.
	[Fact]
	public void GuideUnitRunsItsSteps()
	{
		Assert.True(game.server.settings.openGuide);
		game.EnterHub("misc-guide-" + Guid.NewGuid().ToString("N").Substring(0, 6));
		Assert.True(game.WaitFor(() => game.Show().Contains("欢迎来到修真世界"), 10), "guide word not said");
		Assert.Equal(1, GrowFun.Ins.guideData.currentUnitID);
		Click("UIManager/GUIDER/GuideManager/GuidePageStateWord");
		game.Frames(0.5f);
		Assert.Equal(4, StageMainManager.Instance.guideExeUnitManager.currentGuideUnit.currentStep.modelData.guide_step_id);
		Click("UIManager/GUIDER/GuideManager/GuildCoverPanel/TargetSign");
		Assert.True(game.WaitFor(() => GrowFun.Ins.guideData.currentUnitID == -1, 5), "guide unit not done");
		Assert.IsType<TaskPage>(game.CurPage);
		Assert.Contains("完成任务可获得奖励", game.Show());

		var players = (Dictionary<string, ServerPlayer>)typeof(GameServer).GetField("playersByKey", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game.server);
		ServerPlayer player = players[NetWork.Layer.PacketBundle.m_sPlayerKey];
		Assert.True(game.WaitFor(() => player.guideUnitsDone.Contains(1), 5), "unit done not reported");
		Assert.Equal(3, player.guideSteps[1]);
	}

	// J41: going to the background builds the local push messages from the table and schedules them (each row lists
	// all seven days: one daily notification at its time); coming back cancels them. Texts come from the language table.
	[Fact]
	public void PauseBuildsPushMessagesAndTextsComeFromTable()
	{
		game.EnterHub("misc-push");
		List<string> log = new List<string>();
		Application.LogCallback onLog = (message, stack, type) => log.Add(message);
		Application.logMessageReceived += onLog;
		try
		{
			PlayerLoop.SendApplicationPause(true);
		}
		finally
		{
			PlayerLoop.SendApplicationPause(false);
			Application.logMessageReceived -= onLog;
		}
		int count = DictDataManager.Instance.dictSystemPushMessage.getList().Count(m => m.MsgType == 1);
		Assert.Contains("lsRes Count:" + count, log);
		DictSystemPushMessage.Model noon = DictDataManager.Instance.dictSystemPushMessage.getList().First(m => m.MsgType == 1);
		Assert.Equal(count, log.Count(l => l.StartsWith("[NotificationServices] schedule ")));
		Assert.Contains(log, l => l.Contains(" " + noon.Time + " repeat Day: " + noon.MsgName + " / " + noon.MsgText + " ("));
		Assert.Contains("[NotificationServices] cancel all " + count + " scheduled", log);

		DictSystemLanguage.Model text = DictDataManager.Instance.dictSystemLanguage.getList().First();
		Assert.Equal(text.chinese, LanguageUtil.Get(text.id));
		Assert.Equal("no_such_key", LanguageUtil.Get("no_such_key"));
	}
}
