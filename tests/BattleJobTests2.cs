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

[Collection("Game")]
public class BattleJobTests2
{
	const string Fun = "UIPageManager/MainPage/subPageTrans/MainFunSubPage/";
	readonly GameFixture game;

	public BattleJobTests2(GameFixture game)
	{
		this.game = game;
	}

	static GrowFullPlayer Player
	{
		get { return GrowFun.Ins.growFullPlayer; }
	}

	void Click(string path)
	{
		Assert.Equal("", game.Run("click " + path));
		game.Frames(0.2f);
	}

	void Enter(string account)
	{
		if (game.CurPage != null && !(game.CurPage is MainPage) && !(game.CurPage is LoginPage))
		{
			UIPageManager.Instance.ClosePagesRetainBottom();
		}
		game.EnterHub(account);
	}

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

	[Fact]
	public void Explore()
	{
		Enter("b2-explore");
		SetLevel(60);
		Click("UIPageManager/MainPage/funBtn");
		foreach (string b in new[] { "pataDiffBtn", "shilianBtn", "heroCollectionBtn", "girlCollectionBtn", "qiyuBtn", "pvpBtn" })
		{
			Click(Fun + b);
			game.Frames(1.5f);
			File.WriteAllText("/tmp/jb2/" + b + ".txt", game.Show() + "\n" + string.Join("\n", game.exceptions));
			UIPageManager.Instance.ClosePagesRetainBottom();
			game.Frames(0.5f);
		}
	}
}
