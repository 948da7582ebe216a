/*
 * Replays one buff entry of a round at a scheduled time. StartBuff stores the export and either
 * runs StartBuff0 at once or sets a timer for it. StartBuff0 triggers the buff on the page, shows
 * the damage entries, loads new buffs and unloads ended ones, in that order, all on the shared
 * ViewOne. Clear deletes the pending timer so a stopped battle does not replay it.
 */
using System.Collections.Generic;
using Battle.Logic;
using DG.Tweening;
using UnityEngine;
using MILAREL.UI;

namespace View
{
	public class ViewOneBuff
	{
		public ViewHero source;
		public ViewHero target;
		public string buffId;
		public long guid;
		public BattleLogicOneSkillExport buffExport;
		public TimeEventHandler startHandler;
		public ViewOne viewOne;

		public DictHeroBuff.Model modelData{
			get{
				return DictDataManager.Instance.dictHeroBuff.GetModel(buffId);
			}
		}

		public void Init(ViewOne viewOne,ViewHero source,ViewHero target,string buffId,long guid){
			this.viewOne = viewOne;
			this.source = source;
			this.target = target;
			this.buffId = buffId;
			this.guid = guid;
		}

		public void StartBuff(BattleLogicOneSkillExport export,float delayTime){
			this.buffExport = export;
			// A delay of zero or less runs at once, so buffs of the first round start inside the
			// Battling state's Enter.
			if (delayTime > 0) {
				startHandler = source.viewManager.timeEventManager.CreateEvent (StartBuff0, delayTime);
			} else {
				StartBuff0 ();
			}
		}

		void StartBuff0(){
			source.viewManager.battlePage.TriggerBuff (this);

			//延迟0.05马上呈现影响buff影响属性损失值
			ShowExportProp ();
			//延迟0.1秒后根据数据产生buff，state容器数据手动产生
			ShowExportBuff ();
			ShowExportUnLoadBuff ();
		}

		/// <summary>
		/// 显示战斗导出的属性
		/// </summary>
		public void ShowExportProp(){
			// Per-defender order counter: two hits on one defender and one on another get orders
			// 0, 1 and 0.
			Dictionary<long,int> temps = new Dictionary<long, int> ();
			foreach(BattleLogicExportProp d in buffExport.props) {
				if (!temps.ContainsKey (d.defenceGUID)) {
					temps [d.defenceGUID] = 0;
				}
				viewOne.ExportSkillProp (buffExport.roundNum, d,temps[d.defenceGUID]++);
			}
		}

		/// <summary>
		/// 显示战斗导出的Buff
		/// </summary>
		public void ShowExportBuff(){
			foreach(BattleLogicExportBuff buff in buffExport.loadBuffs) {
				viewOne.LoadBuff (buff);
			}
		}

		public void ShowExportUnLoadBuff(){
			foreach(long guid in buffExport.unloadBuffs) {
				viewOne.UnLoadBuff (guid);
			}
		}

		public void Clear(){
			TimeEventManager.Delete (startHandler);
		}
	}
}
