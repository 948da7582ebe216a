/*
 * Plays one battle while in the Battling state. Enter clears the previous ViewOne, asks the
 * controller for the next precomputed battle export, creates a ViewHero for every attacker and
 * defender, and schedules every round's skill and buff playback on the shared time event manager.
 * The total playback length returned by StartAllSkills becomes the delay of a single timer that
 * switches to Result. Leave stops pending playback timers and that timer, so leaving early cancels
 * anything still scheduled.
 */
using System.Text;
using Battle.Logic;
using FSM;
using UnityEngine;

namespace View
{
	public class ViewBattlingState : ViewBaseState
	{
		/// <summary>
		/// Timer for the switch to Result; deleted in Leave so it cannot fire after the state is
		/// left.
		/// </summary>
		TimeEventHandler battleDoneHandler;

		/// <summary>
		/// Kept after Leave so the next Enter can clear its hero and buff UI before building a new
		/// battle.
		/// </summary>
		ViewOne viewOne;


		public ViewBattlingState (ViewState state, ViewController controller)
			: base (state, controller)
		{
		}

		protected override void Enter (FSMParam<ViewState> enterParam)
		{
			base.Enter (enterParam);
			//数据清理
			if (viewOne != null) {
				viewOne.Clear ();
			}
			this._ctrl.ClearLastBattleData ();
			viewOne = new ViewOne ();
			this._ctrl.currentExport = this._ctrl.GetNextBattleData (out this._ctrl.currentCopyData);

			StringBuilder sb = new StringBuilder ();
			sb.AppendLine ("搜索到敌人：" + this._ctrl.currentCopyData.modelData.name);
			this._ctrl.viewManager.battlePage.PostLog (sb);

			this._ctrl.viewManager.battlePage.BeginBattleCopy ();
			MILARELDebug.LogWarning ("copyId:"+ this._ctrl.currentCopyData.copyID + 
				" isWin:" + this._ctrl.currentExport.isWin +
				" ,round/maxRound:" + this._ctrl.currentExport.logic.RoundNum + "/" + this._ctrl.currentExport.logic.MaxRound);
			//创建view形象
			CreateViewHeros ();
			//启动所有的技能，然后每个技能的结束直接开启下一个技能的延迟
			float delayTime = StartAllSkills ();
			//战斗计算完了启动下一场战斗
			StartNextBattle (delayTime);
		}

		/// <summary>
		/// 创建显示的英雄
		/// </summary>
		public void CreateViewHeros(){
			foreach(BattleLogicHero toCreHero in this._ctrl.currentExport.logic.attacks){
				ViewHero viewHero = new ViewHero ();
				viewHero.Init (toCreHero, this._ctrl.viewManager,true);
				// Keys are hero guids, which StartAllSkills and ViewOne use for lookups; a guid
				// appearing twice across both sides makes Add throw.
				viewOne.viewHeros.Add (viewHero.bh.guid, viewHero);
			}
			foreach(BattleLogicHero toCreHero in this._ctrl.currentExport.logic.defences){
				ViewHero viewHero = new ViewHero ();
				viewHero.Init (toCreHero, this._ctrl.viewManager,false);
				viewOne.viewHeros.Add (viewHero.bh.guid, viewHero);
			}
		}

		public float StartAllSkills(){
			float beginOffsetTime = 0f;
			float startDelayOffsetTime = 0;
			// beginOffsetTime is the start time of the next skill on the battle timeline, and
			// startDelayOffsetTime is where the previous round ended.
			foreach (BattleLogicOneRoundExport exportRound in this._ctrl.currentExport.roundExports) {
				bool isOtherRound = false;
				foreach(BattleLogicOneSkillExport skillExport in exportRound.skillExports){
					if (skillExport.buff != null) {
						isOtherRound = true;
					}
				}
				// A round that contains any buff entry gets an extra 0.5 s before its skills.
				if (isOtherRound) {
					beginOffsetTime += 0.5f;
				}
				foreach (BattleLogicOneSkillExport skillExport in exportRound.skillExports) {
					// Every entry's attackGUID must belong to a hero created in CreateViewHeros,
					// or the indexer throws.
					ViewHero viewHero = this.viewOne.viewHeros [skillExport.attackGUID];
					if (skillExport.skill != null) {
						ViewOneSkill viewOneSkill = new ViewOneSkill ();
						viewOneSkill.Init (viewOne, viewHero, skillExport.skill.heroSkillID);
						viewOneSkill.StartSkill (skillExport,beginOffsetTime);
						viewOne.viewOnekills.Add (viewOneSkill);
						// Trace: two skills costing 1.0 s each start at 0 and 1.3, leaving the
						// offset at 2.6; if the next round has a buff, the buff starts at 2.6 and
						// its skill at 3.1.
						beginOffsetTime += viewOneSkill.skillCostTime + 0.3f;
					} else if (skillExport.buff != null) {
						ViewOneBuff viewOneBuff = new ViewOneBuff ();
						ViewHero targetViewHero = viewOne.viewHeros[skillExport.buff.buffTarget.guid];

						viewOneBuff.Init (viewOne, viewHero, targetViewHero, skillExport.buff.modelData.id, skillExport.buff.guid);
						// All buff entries of a round share one start time, the end of the
						// previous round, not the 0.5 s-shifted time used for skills.
						viewOneBuff.StartBuff (skillExport,startDelayOffsetTime);
						viewOne.viewOneBuffs.Add (viewOneBuff);
					} else {
						Debug.LogError ("not support");
					}
				}

				startDelayOffsetTime = beginOffsetTime;
			}
			// One more second after the last skill slot before the result switch.
			return beginOffsetTime + 1f;
		}

		protected override void Leave (FSMParam<ViewState> leaveParam)
		{
			this._ctrl.viewManager.battlePage.EndBattleCopy ();
			viewOne.Stop ();
			TimeEventManager.Delete (this.battleDoneHandler);
			base.Leave (leaveParam);
		}

		/// <summary>
		/// 开启一场战斗
		/// </summary>
		public void StartNextBattle(float delayTime){
			// The delay runs on the time event manager, which ViewManager advances by scaled time,
			// so the time scale changes how long playback lasts.
			this.battleDoneHandler = this._ctrl.viewManager.timeEventManager.CreateEvent (delegate {
				MILARELDebug.LogWarning ("时间到，结算了：" + delayTime);
				this.Goto (ViewState.Result);
			}, delayTime);
		}
	}
}
