/*
 * Shows a loaded buff on its target hero: Init asks the battle page for the buff UI and triggers
 * it once, TriggerBuff triggers it again, and Clear unloads that UI by the buff guid.
 */
using Battle.Logic;
using DG.Tweening;
using UnityEngine;
using MILAREL.UI;

namespace View
{
	public class ViewBuff
	{
		public BattleLogicExportBuff exBuff ;
		public ViewHero target;
		public ViewManager viewManager;
		public ViewBuffUI ui ;

		public DictHeroBuff.Model modelData{
			get{
				return DictDataManager.Instance.dictHeroBuff.GetModel(exBuff.buffId);
			}
		}

		public void Init(BattleLogicExportBuff exBuff,ViewHero source,ViewHero target,ViewManager viewManager){
			this.exBuff = exBuff;
			this.target = target;
			this.viewManager = viewManager;
			this.ui = this.viewManager.battlePage.LoadBuffUI(this);
			this.ui.Trigger();
		}
		public void Clear(){
			this.ui = null;
			this.viewManager.battlePage.UnLoadBuffUI(exBuff.buffGUID);
		}

		public void TriggerBuff(ViewOneBuff buff){
			this.ui.Trigger();
		}
	}
}
