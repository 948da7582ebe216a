/*
 * Holds the view state machine with the Battling, Searching, Result and None states, plus the data
 * of the battle being shown. Start and End set working, which gates Tick, and move to Searching or
 * None. GetNextBattleData chooses what to fight next, first a queued request from the manager and
 * otherwise a copy of the player's current chapter, and runs the battle logic for it.
 */
using System;
using System.Collections.Generic;
using Battle.Logic;
using FSM;

namespace View
{
	/// <summary>
	/// 挂机视图状态
	/// </summary>
	public enum ViewState
	{
		None,

		/// <summary>
		/// 战斗中
		/// </summary>
		Battling,
		/// <summary>
		/// 搜索中，暂停状态
		/// </summary>
		Searching,
		/// <summary>
		/// 战斗结果，胜适，失败
		/// </summary>
		Result
	}
	/// <summary>
	/// 这里只做根据状态，切状态，那个状态是不会返回停留在那个状态，也不知道传来的数据哪里来的
	/// </summary>
	public class ViewController : FSMBaseCtrl<ViewState,ViewBaseState>
	{
		public ViewManager viewManager;
		/// <summary>
		/// Tick does nothing while this is false, so states are only driven between Start and End.
		/// </summary>
		public bool working=false;
		public BattleLogicExport currentExport;
		public RequestCopy currentCopyData;

		/// <summary>
		/// key - chapterId
		/// </summary>
		public Dictionary<string,int> autoChapterCopyIndex = new Dictionary<string, int> ();

		public ViewController (ViewManager manager)
		{
			viewManager = manager;

			this.AddState (new ViewBattlingState (ViewState.Battling, this));
			this.AddState (new ViewSearchState (ViewState.Searching, this));
			this.AddState (new ViewResultState (ViewState.Result, this));
			this.AddState (new ViewWaitState (ViewState.None, this));

			this.SetDefaultState (ViewState.None);
		}

		public void Start(){
			working = true;
			Goto (ViewState.Searching);
		}
		public void End(){
			Goto (ViewState.None);
			working = false;
		}

		public override void Tick (float deltaTime)
		{
			if (!working) {
				return;
			}
			base.Tick (deltaTime);
		}

		public void ClearLastBattleData(){
			currentExport = null;
		}

		public BattleLogicExport GetNextBattleData(out RequestCopy outCopyData){
			outCopyData = viewManager.Dequeue();
			//有强制要去的副本
			if (outCopyData != null) {
				BattleLogicExport battleData = viewManager.CreateBattleData (outCopyData);
				return battleData;
			} else {
				//自动挂机过程中，需要获取当前篇章最新的副本进入，而不是在一直打一个副本
				if (!autoChapterCopyIndex.ContainsKey (Grow.GrowFun.Ins.growFullPlayer.GetCurrentChapterModel.id)) {
					autoChapterCopyIndex [Grow.GrowFun.Ins.growFullPlayer.GetCurrentChapterModel.id] = 0;
				}
				List<DictChapterCopy.Model> models = Grow.GrowFun.Ins.growFullPlayer.CurrentChapterCopyModels;
				int index = 0;
				if (autoChapterCopyIndex [Grow.GrowFun.Ins.growFullPlayer.GetCurrentChapterModel.id] >= models.Count - 1) {
					index = Grow.GrowFun.Ins.randomUtil.Range(0,models.Count-1);
					autoChapterCopyIndex [Grow.GrowFun.Ins.growFullPlayer.GetCurrentChapterModel.id] = index;
				} else {
					index =autoChapterCopyIndex [Grow.GrowFun.Ins.growFullPlayer.GetCurrentChapterModel.id];
				}

				// Wrapped without a player uid, so TargetIsPlayer is false for automatically
				// chosen battles.
				outCopyData = new RequestCopy (models [index].id);
				return viewManager.CreateBattleData (outCopyData);
			}
		}
	}
}
