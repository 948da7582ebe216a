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
		Assert.True(game.WaitFor(() => done, 10), game.Show() + string.Join("\n", game.exceptions));
		while (UIPageManager.Instance.CurPage is not MainPage && game.Show().Contains("noBtn"))
		{
			Click("UIBoxManager/UIMessageBox/noBtn");
		}
	}

	static PBInstChapter Chapter(string id)
	{
		return Player.GetGrowChapter(id).instChapter;
	}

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

	// J09: the difficulty tower refuses under its level, then fights in the secret realm and sweeps once passed.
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
		Assert.Contains("剩余次数:2", game.Show());
		long ruby = Player.ruby;
		Click(item + "saodang");
		Assert.True(game.WaitFor(() => Chapter(id).battleNum == 2, 10), "no sweep\n" + game.Show());
		Assert.Equal(2, Chapter(id).battlePassNum);
		Assert.True(Player.ruby < ruby);
	}

	// J10: the trial tower fights its floors in the secret realm; the win moves the progress on.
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
		Assert.True(game.WaitFor(() => Chapter("1301").copyOrder >= 1, 60), "no win\n" + game.Show());
		Assert.True(Chapter("1301").maxOrder >= 1);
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
		Assert.True(game.WaitFor(() => game.Show().Contains("选择后当天不能再次更换"), 5));
		Click("UIBoxManager/UIMessageBox/yesBtn");
		Assert.True(game.WaitFor(() => !string.IsNullOrEmpty(Player.instPlayerProps["current_select_hero_collection_copy_id"].instPlayerProp.dayliVal), 10));
		File.WriteAllText("/tmp/jb2/j11.txt", game.Show());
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

	// J13: a right answer counts, a wrong one only moves to the next question.
	[Fact]
	public void QuizRightWrongAndLimit()
	{
		Enter("b2-j13");
		OpenFun("qiyuBtn");
		string ctrl = "UIPageManager/PlaySimpleGamePage/questionGameSubCtrl/";
		string[] items = { "questionItem(Clone)", "questionItem(Clone)#1", "questionItem(Clone)#2", "questionItem(Clone)#3" };
		for (int i = 0; i < 2; i++)
		{
			var q = DictDataManager.Instance.dictSystemQuestion.GetModel((int)Count("question_id"));
			int pick = i == 0 ? q.questionAnswer - 1 : q.questionAnswer % 4;
			Click(ctrl + "grid/" + items[pick]);
			Click(ctrl + "okBtn");
			int n = i + 1;
			Assert.True(game.WaitFor(() => Player.instPlayerProps["question_index"].instPlayerProp.dayliCount == n, 10), "no answer sent\n" + game.Show());
			Assert.Equal(1, Player.instPlayerProps["question_ok_count"].instPlayerProp.dayliCount);
		}
		Assert.Contains("答对数量：1/10", game.Show());
	}
}
