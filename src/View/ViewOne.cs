/*
 * Holds all that is shown for one battle: hero views by guid, loaded buff views by buff guid, and
 * the scheduled skill and buff playbacks. Stop cancels only the playback timers, while Clear also
 * removes buff and hero UI; ViewBattlingState clears before building the next battle. LoadBuff,
 * UnLoadBuff and ExportSkillProp are called from skill and buff playback to apply exported
 * effects.
 */
using System.Collections.Generic;
using Battle.Logic;
using DG.Tweening;
using UnityEngine;
using MILAREL.UI;

namespace View
{
	public class ViewOne
	{
		public Dictionary<long,ViewHero> viewHeros = new Dictionary<long, ViewHero> ();
		/// <summary>
		/// 已经加载的buff guid
		/// </summary>
		public Dictionary<long,ViewBuff> viewBuffs = new Dictionary<long, ViewBuff> ();

		public List<ViewOneSkill> viewOnekills = new List<ViewOneSkill> ();

		public List<ViewOneBuff> viewOneBuffs = new List<ViewOneBuff> ();

		public void Stop(){
			foreach (ViewOneSkill skill in viewOnekills) {
				skill.Clear ();
			}
			viewOnekills.Clear ();
			foreach(ViewOneBuff vob in viewOneBuffs){
				vob.Clear ();
			}
			viewOneBuffs.Clear ();
		}

		public void Clear(){
			Stop ();
			foreach (KeyValuePair<long,ViewBuff> kv in viewBuffs) {
				kv.Value.Clear ();
			}
			viewBuffs.Clear ();
			foreach (KeyValuePair<long,ViewHero> kv in viewHeros) {
				kv.Value.Clear ();
			}
			viewHeros.Clear ();
		}

		public void LoadBuff(BattleLogicExportBuff d){
			ViewHero source = viewHeros [d.sourceGUID];
			ViewHero target = viewHeros [d.targetGUID];
			ViewBuff viewBuff = new ViewBuff ();
			viewBuff.Init (d,source,target,target.viewManager);
			// A buff guid already present makes Add throw, and the source and target guids must be
			// heroes of this battle.
			viewBuffs.Add (d.buffGUID, viewBuff);
		}
		public void UnLoadBuff(long guid){
			ViewBuff viewBuff = null;
			// Unknown guids are ignored, so unloading a buff twice or one never loaded does
			// nothing.
			viewBuffs.TryGetValue (guid, out viewBuff);
			if (viewBuff != null) {
				viewBuff.Clear ();
				viewBuffs.Remove (guid);
			}
		}

		public void ExportSkillProp(int round,BattleLogicExportProp d, int order){
			ViewHero attack = viewHeros [d.attackGUID];
			ViewHero defence = viewHeros [d.defenceGUID];

			// A skill source takes precedence over a buff source; with neither, the attacker is
			// named.
			if (d.sourceSkill != null) {
				defence.ShowExportProp (this,round, d.sourceSkill, d, order);
			} else if (d.sourceBuff != null) {
				defence.ShowExportProp (round, d.sourceBuff, d, order);
			} else {
				defence.ShowExportProp (round, attack.bh, d, order);
			}
		}
	}
}
