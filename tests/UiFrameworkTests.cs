/*
 * Tests the UI framework pieces one by one, outside any game session: the page stack with its
 * query-string options and cover callbacks, the generic state machine driven by Tick, the
 * notification centre keyed by integer ids, the row pool, message-box buttons clicked through the
 * command runner, and the timer manager. The small UiFw types at the end are the pages, rows and
 * state these tests open and drive. UiFwTestState writes each enter, leave and tick into the list
 * it is given, so a test can check the order of calls by comparing that list.
 */
using System.Collections.Generic;
using FSM;
using MILAREL.UI;
using UnityEngine;
using Xunit;

/// <summary>
/// The page stack (open, cover, close, options), the state machines, the notification centre, the
/// row pool and the timers, with small pages, states and rows of their own.
/// </summary>
public class UiFrameworkTests
{
	[Fact]
	public void PageStackOpensCoversAndCloses()
	{
		// Released at start and end so the pages opened here do not mix with pages from other
		// tests.
		UIPageManager.Release();
		// The options use query-string form. 9000000000 is beyond int range, so it is read with
		// GetLongOptionValue. A missing key gives an empty string, or the default passed to
		// GetBoolOptionValue.
		UiFwBottomPage bottom = (UiFwBottomPage)UIPageManager.Instance.OpenPage("UiFwBottomPage", "id=7&count=12&big=9000000000&on=true");
		Assert.Equal("7", bottom.GetOptionValue("id"));
		Assert.Equal(12, bottom.GetIntOptionValue("count"));
		Assert.Equal(9000000000L, bottom.GetLongOptionValue("big"));
		Assert.True(bottom.GetBoolOptionValue("on", false));
		Assert.True(bottom.GetBoolOptionValue("missing", true));
		Assert.Equal(string.Empty, bottom.GetOptionValue("missing"));

		UiFwCoverPage cover = (UiFwCoverPage)UIPageManager.Instance.OpenPage("UiFwCoverPage", string.Empty);
		Assert.Same(cover, UIPageManager.Instance.CurPage);
		Assert.Equal("UiFwCoverPage", cover.name);
		cover.SetOptionValue("picked", "3");
		// The option set after opening is still readable from the page the bottom page receives in
		// DoOnCoverPageRemove when the cover closes.
		cover.Close();

		Assert.Same(bottom, UIPageManager.Instance.CurPage);
		Assert.Same(cover, bottom.removedCover);
		Assert.Equal("3", bottom.removedCover.GetOptionValue("picked"));
		Assert.Null(UIPageManager.Instance.GetPage<UiFwCoverPage>());
		Assert.Equal(1, cover.closes);

		// Opening the same type again reuses the closed cover: its loads stay at 1 while opens
		// rise to 2.
		UIPageManager.Instance.OpenPage("UiFwCoverPage", string.Empty);
		Assert.Equal(1, cover.loads);
		Assert.Equal(2, cover.opens);
		UIPageManager.Instance.ClosePagesRetainBottom();
		Assert.Same(bottom, UIPageManager.Instance.CurPage);
		UIPageManager.Release();
	}

	[Fact]
	public void StateMachineLeavesThenEntersWithTheParam()
	{
		List<string> log = new List<string>();
		// Entering the initial Idle state logs nothing, so the first entry comes from the Goto
		// below.
		FSMSystem<UiFwState> fsm = FSMSystem<UiFwState>.Create(UiFwState.Idle);
		fsm.AddState(new UiFwTestState(UiFwState.Idle, log));
		fsm.AddState(new UiFwTestState(UiFwState.Run, log));
		Assert.Equal(UiFwState.Idle, fsm.CurrStateType);

		fsm.Goto(UiFwState.Run, "fast");
		Assert.Equal(new[] { "enter Run fast" }, log);
		fsm.Tick(0.5f);
		Assert.Equal("tick Run 0.5", log[1]);
		// Goto into the state already current logs no leave or enter, so the count stays at 2.
		fsm.Goto(UiFwState.Run, "again");
		Assert.Equal(2, log.Count);

		// time is 0.5 + 2 = 2.5, which is more than 1, so this tick logs itself and then Run goes
		// to Idle. The leave and the enter both get the "back" param of that Goto.
		fsm.Tick(2f);   // Run goes back to Idle by itself past 1 second
		Assert.Equal(UiFwState.Idle, fsm.CurrStateType);
		Assert.Equal(new[] { "enter Run fast", "tick Run 0.5", "tick Run 2", "leave Run back", "enter Idle back" }, log);
	}

	[Fact]
	public void NotificationsReachObserversOfTheirId()
	{
		NotificationCenter center = new NotificationCenter();
		object owner = new object();
		List<object> got = new List<object>();
		// Both observers are registered under the same owner with different ids. A post without
		// info delivers null, and RemoveObserver(owner) drops both observers, so the count stays
		// at 2.
		center.AddObserver(owner, n => got.Add(n.info), 1000);
		center.AddObserver(owner, n => got.Add("other"), 1001);

		center.PostNotification(1000, "a");
		center.PostNotification(1000);
		Assert.Equal(new object[] { "a", null }, got);

		center.RemoveObserver(owner);
		center.PostNotification(1000, "b");
		center.PostNotification(1001);
		Assert.Equal(2, got.Count);
	}

	[Fact]
	public void ItemPoolReusesRows()
	{
		GameObject grid = new GameObject("UiFwGrid");
		UiFwRow template = new GameObject("UiFwRow").AddComponent<UiFwRow>();
		UIItemPoolCtrl<UiFwRow> pool = new UIItemPoolCtrl<UiFwRow>();

		UiFwRow first = pool.GetTaskItem(grid.transform, template);
		UiFwRow second = pool.GetTaskItem(grid.transform, template);
		Assert.NotSame(first, second);
		Assert.Same(grid.transform, first.transform.parent);
		// index counts rows handed out since the last Hide. Hide hides them and sets it back to 0,
		// and the next request returns the first row, shown again, without making a third.
		Assert.Equal(2, pool.index);

		pool.Hide();
		Assert.Equal(0, pool.index);
		Assert.False(first.IsShowed());
		Assert.False(second.IsShowed());

		Assert.Same(first, pool.GetTaskItem(grid.transform, template));
		Assert.True(first.IsShowed());
		Assert.Equal(2, pool.items.Count);
		Object.DestroyImmediate(grid);
		Object.DestroyImmediate(template.gameObject);
	}

	[Fact]
	public void BoxButtonsAnswerByClick()
	{
		UIBoxManager.Release();
		List<bool> answers = new List<bool>();
		UIBoxManager.Instance.CreatYesAndNoBox("sure?", yes => answers.Add(yes));
		System.IO.StringWriter output = new System.IO.StringWriter();
		// Clicking noBtn passes false to the box's callback.
		UnityEngine.StandIn.Commands.Execute("click UIBoxManager/UIMessageBox/noBtn", output);
		Assert.Equal(new[] { false }, answers);
		UIBoxManager.Release();
	}

	[Fact]
	public void TimersRunWhenDueAndCanBeDeleted()
	{
		TimeEventManager timers = new TimeEventManager();
		List<string> log = new List<string>();
		timers.Start();
		// Timers are created out of due order; the one removed with the static Delete never runs.
		// After 0.5 none is due. After a further 2 both remaining timers have run, "early" before
		// "late".
		timers.CreateEvent(() => log.Add("late"), 2f);
		timers.CreateEvent(() => log.Add("early"), 1f);
		TimeEventHandler cancelled = timers.CreateEvent(() => log.Add("cancelled"), 1.5f);
		TimeEventManager.Delete(cancelled);

		timers.OrderUpdate(0.5f);
		Assert.Empty(log);
		timers.OrderUpdate(2f);
		Assert.Equal(new[] { "early", "late" }, log);
	}
}

public class UiFwBottomPage : UIPage
{
	public UIPage removedCover;

	protected override void DoOnCoverPageRemove(UIPage coverPage)
	{
		removedCover = coverPage;
	}
}

public class UiFwCoverPage : UIPage
{
	public int loads, opens, closes;

	public override void DoLoad() { loads++; }
	protected override void DoOpen() { opens++; }
	protected override void DoClose() { closes++; }
}

public class UiFwRow : UIItemPool
{
}

public enum UiFwState
{
	Idle,
	Run,
}

public class UiFwTestState : FSMBaseState<UiFwState, List<string>>
{
	/// <summary>
	/// Reset in Enter, so each entry into the state counts from zero.
	/// </summary>
	float time;

	public UiFwTestState(UiFwState state, List<string> log)
		: base(state, log)
	{
	}

	protected override void Enter(FSMParam<UiFwState> enterParam)
	{
		time = 0f;
		// _ctrl is the log list passed to the base constructor.
		_ctrl.Add("enter " + StateType + " " + enterParam.GetParam<string>());
	}

	protected override void Leave(FSMParam<UiFwState> leaveParam)
	{
		_ctrl.Add("leave " + StateType + " " + leaveParam.GetParam<string>());
	}

	protected override void Tick(float delta)
	{
		time += delta;
		// Formatted with the invariant culture so the log reads "0.5" whatever the machine's
		// culture.
		_ctrl.Add("tick " + StateType + " " + delta.ToString(System.Globalization.CultureInfo.InvariantCulture));
		if (time > 1f)
			Goto(UiFwState.Idle, "back");
	}
}
