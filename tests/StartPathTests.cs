/*
 * The start path as a player walks it: login page → create-player page → main hub with its top bar and idle battle,
 * then back to login from the settings page and in again with the same account; the login's refusals and the optional
 * update.
 */
using System.Collections.Generic;
using Grow;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class StartPathTests
{
	readonly GameFixture game;

	public StartPathTests(GameFixture game)
	{
		this.game = game;
	}

	[Fact]
	public void NewPlayerReachesTheHubAndLogsBackInStraightToIt()
	{
		List<string> exceptions = new List<string>();
		Application.LogCallback onLog = (text, stack, type) => { if (type == LogType.Exception) exceptions.Add(text); };
		Application.logMessageReceived += onLog;
		try
		{
			Assert.True(game.EnterHub("start-path"));
			game.Frames(5f);   // idle battle, offline reward and guide run on the hub
			MainPageTopCtrl top = ((MainPage)game.CurPage).topCtrl;
			GrowFullPlayer player = GrowFun.Ins.growFullPlayer;
			Assert.False(string.IsNullOrEmpty(player.instPlayer.name));
			Assert.Equal(player.instPlayer.name, top.playerName.text);
			Assert.Contains("等级：1", top.playerLev.text);
			Assert.Equal(player.coin.ToString(), top.coin.text);
			Assert.Equal(player.ruby.ToString(), top.runby.text);
			string name = player.instPlayer.name;

			Assert.False(game.EnterHub("start-path"), "the same account asked to create a player again");
			Assert.Equal(name, ((MainPage)game.CurPage).topCtrl.playerName.text);
			Assert.Empty(exceptions);
		}
		finally
		{
			Application.logMessageReceived -= onLog;
		}
	}

	// J01: an app below the current version may update or go on; another password and a zone in maintenance are refused.
	[Fact]
	public void LoginOffersTheUpdateAndRefusesAnotherPasswordAndAZoneInMaintenance()
	{
		game.EnterHub("start-refusals");
		game.server.settings.appVersion = 2;
		try
		{
			game.Run("click UIPageManager/MainPage/topCtrl/clickMenuBtn");
			Assert.True(game.WaitFor(() => game.CurPage is SettingPage, 5));
			game.Run("click UIPageManager/SettingPage/returnLoginBtn");
			Assert.True(game.WaitFor(() => game.Show().Contains("有新客户端可供更新"), 15), game.Show());
			Assert.Equal("", game.Run("click UIBoxManager/UIMessageBox/noBtn"));
		}
		finally
		{
			game.server.settings.appVersion = 1;
		}
		LoginPage login = (LoginPage)game.CurPage;
		Assert.True(game.WaitFor(() => login.loginPanel.activeSelf, 15), game.Show());
		string passward = login.passwordInput.text;
		game.Run("type UIPageManager/LoginPage/idInput start-refusals");
		game.Run("type UIPageManager/LoginPage/passwordInput another");
		game.Run("click UIPageManager/LoginPage/loginBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("登录失败"), 10), game.Show());
		game.Run("type UIPageManager/LoginPage/passwordInput " + passward);
		game.Run("click \"UIPageManager/LoginPage/serverGrid/serverItem(Clone)#1\"");
		game.Run("click UIPageManager/LoginPage/loginBtn");
		Assert.True(game.WaitFor(() => game.Show().Contains("服务器维护中"), 5), game.Show());
		Assert.IsType<LoginPage>(game.CurPage);
		game.Run("click \"UIPageManager/LoginPage/serverGrid/serverItem(Clone)\"");
		Assert.False(game.EnterHub("start-refusals"));
	}
}
