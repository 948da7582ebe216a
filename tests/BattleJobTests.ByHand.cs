/*
 * The battle jobs' by-hand paths: the quiz's chosen answers and its daily limit, the boss copies an item drops
 * from, and the secret realm's speed buttons.
 */
using System;
using Com.Communication;
using Grow;
using MILAREL.UI;
using Xunit;
using static GameFixture;

// One class with BattleJobTests.cs and BattleJobTests.FunctionPage.cs, whose constructor and helpers (Enter, Click, OpenFun...) it uses.
public partial class BattleJobTests
{
	/// <summary>Turns the quiz's answer on (1-based, as on screen) and hands it in.</summary>
	void AnswerQuiz(QuestionGameSubCtrl quiz, int answer)
	{
		Assert.Equal("", game.Run("toggle " + PathOf(quiz.toggleComponent.gameObject) + "/questionItem(Clone)" + (answer > 1 ? "#" + (answer - 1) : "")));
		Click(PathOf(quiz.okBtn.gameObject));
	}

	static int Daily(string prop)
	{
		return (int)Player.instPlayerProps[prop].instPlayerProp.dayliCount;
	}

	// J13: the answer toggled on is the one judged: a right one counts, a wrong one only moves to the next question.
	[Fact]
	public void QuizJudgesChosenAnswer()
	{
		Enter("b3-j13");
		OpenFun("qiyuBtn");
		var quiz = ((PlaySimpleGamePage)game.CurPage).questionGameSubCtrl;
		var q = DictDataManager.Instance.dictSystemQuestion.GetModel((int)Count("question_id"));
		AnswerQuiz(quiz, q.questionAnswer);
		Assert.Contains("答题正确", game.Show());
		Assert.True(game.WaitFor(() => Daily("question_index") == 1, 10), "no answer sent\n" + game.Show());
		Assert.Equal(1, Daily("question_ok_count"));
		Assert.Contains("答对数量：1/10", game.Show());

		q = DictDataManager.Instance.dictSystemQuestion.GetModel((int)Count("question_id"));
		AnswerQuiz(quiz, q.questionAnswer % q.answers.Count + 1);
		Assert.Contains("答题错误", game.Show());
		Assert.True(game.WaitFor(() => Daily("question_index") == 2, 10), "no answer sent\n" + game.Show());
		Assert.Equal(1, Daily("question_ok_count"));
		Assert.Contains("第3题", game.Show());
	}

	// J13 rule: at max_question_count answers a day the quiz refuses and sends nothing.
	[Fact]
	public void QuizStopsAtDailyLimit()
	{
		Enter("b3-j13b");
		var data = new CSSyncInstData();
		GrowNet.AddPlayerPropCount(data, "question_index", 9);
		bool done = false;
		GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.keji_kaoshi_dati, (bool ok) => done = ok);
		Assert.True(game.WaitFor(() => done, 10));
		OpenFun("qiyuBtn");
		var quiz = ((PlaySimpleGamePage)game.CurPage).questionGameSubCtrl;
		Click(PathOf(quiz.okBtn.gameObject));
		Assert.True(game.WaitFor(() => Daily("question_index") == 10, 10), "no answer sent\n" + game.Show());
		Click(PathOf(quiz.okBtn.gameObject));
		Assert.Contains("本日科举答题已达到上限", game.Show());
		game.Frames(1);
		Assert.Equal(10, Daily("question_index"));
	}

	// J07: the secret realm's speed button steps its fight 1 -> 2 (VIP 0's acce_battle_max) -> 1.
	[Fact]
	public void SecretRealmSpeedButton()
	{
		Enter("b3-j07");
		SetLevel(5);
		OpenFun("tianyuanCopyBtn");
		Click("UIPageManager/ChapterTianYuanPage/grid/copyItem(Clone)/btn");
		Assert.True(game.WaitFor(() => Chapter("1101").battleNum == 1, 10), "no battle sent");
		View.ViewManager mijing = StageMainManager.Instance.mijingManager;
		Assert.True(game.WaitFor(() => mijing.controller.currentCopyData != null, 10), "no fight\n" + game.Show());
		string speed = "UIPageManager/MainPage/subPageTrans/MainMiJingSubPage/accBattleBtn";
		Click(speed);
		Assert.Equal(2f, mijing.GetTimeScale());
		Click(speed);
		Assert.Equal(1f, mijing.GetTimeScale());
		Click(speed);
		var view = UIPageManager.Instance.GetPage<MainPage>().GetSubPageByKay<MainMiJingSubPage>();
		Assert.True(game.WaitFor(() => view.resultObject.activeSelf, 60), "no result\n" + game.Show());
		Assert.Equal(2f, mijing.GetTimeScale());
	}

	// J05: the list of boss copies a shard drops from: the beaten boss sweeps, the next is refused; it closes as its prefab's button does.
	[Fact]
	public void GetFromListSweepsBeatenBoss()
	{
		Enter("b3-j05");
		Assert.True(BeatChapterBoss(), "boss not beaten");
		long ruby = Player.ruby;
		UIPageManager.Instance.OpenPage("GetFromBossCopyPage", "classId=good&propId=\"\"&objId=104");
		game.Frames(0.5f);
		string page = "UIPageManager/GetFromBossCopyPage/";
		Assert.Contains("黑风寨·首领", game.Show());
		Click(page + "grid/copyItem(Clone)/btn");
		Assert.True(game.WaitFor(() => Chapter("1001").battleNum == 1, 10), "no sweep sent\n" + game.Show());
		Assert.Equal(ruby - 5, Player.ruby);
		Assert.True(game.CurPage is RewardPage);
		UIPageManager.Instance.ClosePage(game.CurPage);
		Click(page + "grid/copyItem(Clone)#1/btn");
		Assert.Contains("还未通关，请先通关", game.Show());
		Assert.Equal("", game.Run("send UIPageManager/GetFromBossCopyPage Close"));   // its btnClose is wired in the prefab
		Assert.Null(UIPageManager.Instance.GetPage<GetFromBossCopyPage>());
	}
}
