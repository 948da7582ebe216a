/*
 * The start path as a player walks it: login page → create-player page → main hub with its top bar and idle battle,
 * then back to login from the settings page and in again with the same account.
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
}
