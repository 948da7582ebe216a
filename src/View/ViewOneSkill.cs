/*
 * Replays one skill entry through a chain of timers: StartSkill waits delayTime, StartSkill0 tells
 * the page the skill starts and waits before_time, BeforeSkill applies damage entries and buff
 * loads and unloads and then waits skill_time, and EndSkill tells the page the skill ended.
 * skillCostTime is the sum of both waits and is used by ViewBattlingState to space skills. Clear
 * deletes whichever timers exist so a stopped battle schedules nothing further.
 */
using System.Collections.Generic;
using System.Linq;
using Battle.Logic;
using DG.Tweening;
using UnityEngine;
using MILAREL.UI;

namespace View
{
	public class ViewOneSkill
	{
		public string skillID;

		public TimeEventHandler startHandler;
		public TimeEventHandler beforeHandler;
		public TimeEventHandler endHandler;

		public ViewHero source;


		public BattleLogicOneSkillExport skillExport;

		/// <summary>
		/// 从开始到开始动作的延迟
		/// </summary>
		public float delayTime;

		public ViewOne viewOne;

		public DictHeroSkill.Model modelData{
			get{
				return DictDataManager.Instance.dictHeroSkill.GetModel(skillID);
			}
		}

		// from start 到一次结束，延迟多久开始下个攻击
		public float skillCostTime{
			get{
				// before_time 0.4 and skill_time 0.8 give 1.2, and the caller adds 0.3, so the
				// next skill starts 1.5 s after this one.
				return (float)modelData.before_time + (float)modelData.skill_time;
			}
		}

		public void Init(ViewOne viewOne,ViewHero source,string skillID){
			this.viewOne = viewOne;
			this.source = source;
			this.skillID = skillID;
		}

		public void StartSkill(BattleLogicOneSkillExport export,float delayTime){
			this.skillExport = export;
			this.delayTime = delayTime;
			if (delayTime > 0) {
				startHandler = source.viewManager.timeEventManager.CreateEvent (StartSkill0, delayTime);
			} else {
				StartSkill0 ();
			}
		}

		void StartSkill0(){
			source.viewManager.battlePage.StartSkill (this);

			// A before_time of zero or less applies the effects in the same call as the start.
			if (modelData.before_time > 0) {
				beforeHandler = source.viewManager.timeEventManager.CreateEvent (BeforeSkill, modelData.before_time);
			} else {
				BeforeSkill ();
			}
		}

		void BeforeSkill(){
			//延迟0.05马上呈现影响技能影响属性损失值
			ShowExportProp ();
			//延迟0.1秒后根据数据产生buff，state容器数据手动产生
			ShowExportBuff ();
			ShowExportUnLoadBuff ();
			// The end is always scheduled through a timer, even when skill_time is zero.
			endHandler = source.viewManager.timeEventManager.CreateEvent (EndSkill, modelData.skill_time);
		}

		/// <summary>
		/// 显示战斗导出的属性
		/// </summary>
		public void ShowExportProp(){
			// Per-defender order counter: two hits on one defender and one on another get orders
			// 0, 1 and 0.
			Dictionary<long,int> temps = new Dictionary<long, int> ();
			foreach(BattleLogicExportProp d in skillExport.props) {
				if (!temps.ContainsKey (d.defenceGUID)) {
					temps [d.defenceGUID] = 0;
				}
				viewOne.ExportSkillProp (skillExport.roundNum, d,temps[d.defenceGUID]++);
			}
		}

		/// <summary>
		/// 显示战斗导出的Buff
		/// </summary>
		public void ShowExportBuff(){
			foreach(BattleLogicExportBuff buff in skillExport.loadBuffs) {
				viewOne.LoadBuff (buff);
			}
		}

		public void ShowExportUnLoadBuff(){
			foreach(long guid in skillExport.unloadBuffs) {
				viewOne.UnLoadBuff (guid);
			}
		}

		void EndSkill(){
			source.viewManager.battlePage.EndSkill (this);
		}

		public void Clear(){
			TimeEventManager.Delete (startHandler);
			TimeEventManager.Delete (beforeHandler);
			TimeEventManager.Delete (endHandler);
		}
	}
}
