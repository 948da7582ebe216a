/*
 * Owns one view session: a ViewController, a TimeEventManager and the battle page chosen by
 * StartWork. Update advances timers first and the state machine second, both by Time.deltaTime
 * times timeScale, so SetTimeScale speeds up or slows all playback. A list of RequestCopy entries
 * serves as the queue of requested battles, which the controller drains through Dequeue before it
 * falls back to automatic copies. CreateBattleData runs the whole battle logic at once and returns
 * its export for the view to replay.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Battle.Logic;
using DG.Tweening;
using UnityEngine;
using MILAREL.UI;

namespace View
{
	#region 主管理器

	public class ViewManager
	{

		public enum ViewManagerType{
			viewManagerType,
			Battle,
			MiJing,
		}

		public ViewController controller{ get; private set;}
		public TimeEventManager timeEventManager{ get; private set;}
		public IBattleOpe battlePage{ get; private set;}
		public bool working{ get; private set;}

		public ViewManagerType viewManagerType{ get; private set;}


		private float timeScale = 1f;

		public ViewManager(){
			controller = new ViewController (this);
			timeEventManager = new TimeEventManager ();
		}

		public void StartWork(ViewManagerType viewManagerType){
			this.viewManagerType = viewManagerType;
			switch (viewManagerType) {
			case ViewManagerType.Battle:
				// Battle and MiJing each bind a different sub page of MainPage; the remaining enum
				// value selects none.
				battlePage = MILAREL.UI.UIPageManager.Instance.GetPage<MainPage>().GetSubPageByKay<MainBattleSubPage>();
				break;
			case ViewManagerType.MiJing:
				battlePage = MILAREL.UI.UIPageManager.Instance.GetPage<MainPage>().GetSubPageByKay<MainMiJingSubPage>();
				break;
			}

			// The page is initialized and timers started before the controller enters Searching.
			battlePage.Init (this);

			this.working = true;
			timeEventManager.Start ();

			controller.Start ();
		}
		public void EndWork(){
			this.controller.End ();
			timeEventManager.Stop ();
			this.working = false;
		}

		public void Update(){
			if (!working) {
				return;
			}
			this.timeEventManager.OrderUpdate (Time.deltaTime*timeScale);

			this.controller.Tick (Time.deltaTime*timeScale);
		}
		public void SetTimeScale(float newTimeScale){
			timeScale = newTimeScale;
		}
		public float GetTimeScale(){
			return timeScale;
		}

		/// <summary>
		/// Read from the front: Insert adds at the front, while Enqueue and the Force methods add
		/// at the back.
		/// </summary>
		List<RequestCopy> queueCopyIds = new List<RequestCopy>();

		public int GetRequestCopyCount(){
			return queueCopyIds.Count;
		}
		public string GetRequestCopyInfo(){
			string infos = string.Empty;
			foreach (RequestCopy requestCopy in queueCopyIds) {
				// Each entry adds its chapter name and a CRLF, so chapters A and B give
				// "A\r\nB\r\n".
				infos = infos + requestCopy.chapterData.name + "\r\n";
			}
			return infos;
		}

		public RequestCopy ForceBattleCopyID(string copyID){
			RequestCopy requestCopy = new RequestCopy (copyID);
			// A plain normal battle in progress is abandoned so the state machine returns to
			// Searching; boss copies and other chapter types keep running.
			ForceExitNormalBattle ();
			this.queueCopyIds.Add (requestCopy);
			return requestCopy;
		}

		public RequestCopy ForceBattlePlayerUid(string copyId,long pid){
			RequestCopy requestCopy = new RequestCopy (copyId,pid);
			ForceExitNormalBattle ();
			this.queueCopyIds.Add (requestCopy);
			return requestCopy;
		}

		public void ExitAllCopy(){
			// Empties the queue, then leaves a running battle of any chapter type, unlike
			// ForceExitNormalBattle.
			this.queueCopyIds.Clear ();
			ExitBtnBattle ();
		}

		/// <summary>
		/// 同一个大副本，连续收到两个进攻指令，需要进行清理
		/// </summary>
		public bool CouldForceBattleCopyID(string copyID){
			// Built only to look up the chapter of copyID.
			RequestCopy requestCopy = new RequestCopy (copyID);
			foreach (RequestCopy next in queueCopyIds) {
				if (next.copyID == copyID) {
					UIBoxManager.Instance.CreatePopMessage ("已经在挑战队列");
					return false;
				}
				// A request is refused when the same copy is queued, or when a queued copy of the
				// same chapter belongs to a pata chapter; the same two checks are then made
				// against the battle in progress. Example: with copy A of pata chapter C queued,
				// asking for copy B of C shows a pop message and returns false.
				if (next.chapterData.id == requestCopy.chapterData.id && next.IsPata) {
					UIBoxManager.Instance.CreatePopMessage ("已经在挑战队列");
					return false;
				}
			}
			if (this.controller.currentCopyData != null) {
				if (this.controller.currentCopyData.copyID == copyID) {
					UIBoxManager.Instance.CreatePopMessage ("正在挑战");
					return false;
				}
				if (this.controller.currentCopyData.chapterData.id == requestCopy.chapterData.id && this.controller.currentCopyData.IsPata) {
					UIBoxManager.Instance.CreatePopMessage ("正在挑战");
					return false;
				}
			}
			return true;
		}


		public void Enqueue(RequestCopy requestCopy){
			this.queueCopyIds.Add (requestCopy);
		}

		public void Insert(RequestCopy requestCopy){
			this.queueCopyIds.Insert (0,requestCopy);
		}

		public RequestCopy Dequeue(){
			if (this.queueCopyIds.Count > 0) {
				// Takes from the front; on an empty queue null is returned, which makes
				// GetNextBattleData choose an automatic copy.
				RequestCopy requestCopy = this.queueCopyIds [0];
				this.queueCopyIds.RemoveAt (0);
				return requestCopy;
			}
			else{
				return null;
			}
		}

		public BattleLogicExport CreateBattleData(RequestCopy requestCopy){
			// The battle is fully simulated here from the request; the returned export holds the
			// rounds and result that the view replays.
			Battle.Input.BattleInput input = new Battle.Input.BattleInput ();
			input.Init (requestCopy);
			BattleLogic logic = new BattleLogic ();
			logic.Init (input);
			BattleLogicExport export = logic.Process();
			return export;
		}

		public RequestCopy PeekNextRequestCopy(){
			if (queueCopyIds.Count > 0) {
				return queueCopyIds [0];
			} else {
				return null;
			}
		}

		public bool IsExistRequestCopyData(string copyID){
			if (queueCopyIds.Count > 0) {
				foreach(RequestCopy data in queueCopyIds){
					if (data.copyID == copyID) {
						return true;
					}
				}
			}
			return false;
		}

		#region 事件处理

		public void ExitBtnBattle(){
			// Only acts while Battling: it posts a log line with the copy name and returns to
			// Searching. In other states nothing happens.
			if (this.controller.CurrStateType == ViewState.Battling) {
				StringBuilder sb = new StringBuilder ();
				sb.Append ("避其锋芒:" + this.controller.currentCopyData.modelData.name);
				this.battlePage.PostLog (sb);
				this.controller.Goto (ViewState.Searching);
			}
		}

		/// <summary>
		/// 强制退出普通关卡
		/// </summary>
		public void ForceExitNormalBattle(){
			if (this.controller.CurrStateType == ViewState.Battling) {
				if(this.controller.currentCopyData.IsNormalNormal){
					this.controller.Goto (ViewState.Searching);
				}
			}
		}

		/// <summary>
		/// 判断是否空闲
		/// </summary>
		/// <returns><c>true</c>, if idle was ised, <c>false</c> otherwise.</returns>
		public bool IsIdle(){
			// Idle means no queued request while the controller is Searching or None; Battling and
			// Result count as busy.
			return queueCopyIds.Count == 0 && (controller.CurrStateType == ViewState.Searching || controller.CurrStateType == ViewState.None);
		}
		#endregion
	}
	#endregion
}
