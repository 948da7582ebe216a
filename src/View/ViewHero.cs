/*
 * Shows one battle hero on the battle page. Init links the hero to a BattleLogicHero and creates
 * its UI, and the other methods are called during skill playback to log damage lines, move and
 * animate the hero, and spawn pooled release, projectile and hit effects. Each ShowExportProp
 * overload builds a colored rich-text line for one damage entry, posts it to the log, and passes
 * the entry with its order to the page. Effects taken from GameObjectPoolManager are returned to
 * the pool after a delay that matches their animation or move time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Battle.Logic;
using DG.Tweening;
using UnityEngine;
using MILAREL.UI;

namespace View
{
	/// <summary>
	/// 显示层英雄类：展现一个英雄，它需要什么数据
	/// 1、英雄数据，主动技能，被动
	/// </summary>
	[System.Serializable]
	public class ViewHero
	{
		public BattleLogicHero bh;

		public ViewManager viewManager;

		public ViewHeroUI ui;

		/// <summary>
		/// Scratch list of defender guids for the skill overload, cleared at the start of each
		/// call.
		/// </summary>
		List<long> tmps = new List<long> ();

		/// <summary>
		/// True for heroes of the attack side and false for the defence side, as set by
		/// ViewBattlingState.
		/// </summary>
		public bool isAttack;

		public void Init(BattleLogicHero bh,ViewManager viewManager,bool isAttack){
			this.bh = bh;
			this.viewManager = viewManager;
			this.isAttack = isAttack;

			this.ui = this.viewManager.battlePage.AddHeroUI (this);
		}

		public void Clear(){
			this.ui = null;
			this.viewManager.battlePage.DeleteHeroUI (this);
		}

		public void ShowExportProp(ViewOne viewOne,int round,BattleLogicSkill source,BattleLogicExportProp d,int order){
			StringBuilder sb = new StringBuilder ();
			tmps.Clear ();
			// A miss produces a single line naming the skill user, the skill and this hero as the
			// one who dodged.
			if (d.propID == DictHeroExportPropEnum.MISS) {
				sb.Append (round+":");
				sb.Append (RichTextUtil.AddColor(source.source.Name,source.source.modelData.qulity));
				sb.Append ("使用的");
				sb.Append (RichTextUtil.AddColor(source.modelData.name,ColorUtil.Color_Green));
				sb.Append ("被");
				sb.Append (RichTextUtil.AddColor(bh.Name,bh.modelData.qulity));
				sb.Append ("闪避了");
			} else {
				// Multi-target entries list every defender in totalDefenceGUIDs and get one line
				// each; single-target entries fall back to defenceGUID. Each guid must be in
				// viewOne.viewHeros.
				if (d.totalDefenceGUIDs.Count > 0) {
					tmps.AddRange (d.totalDefenceGUIDs);
				} else {
					tmps.Add (d.defenceGUID);
				}
				foreach (long defenceId in tmps) {
					ViewHero defenceHero = viewOne.viewHeros [defenceId];
					sb.Append (round + ":");
					sb.Append (RichTextUtil.AddColor (source.source.Name, source.source.modelData.qulity));
					sb.Append ("使用");
					sb.Append (RichTextUtil.AddColor (source.modelData.name, ColorUtil.Color_Green));
					sb.Append ("对");
					sb.Append (RichTextUtil.AddColor (defenceHero.bh.Name, defenceHero.bh.modelData.qulity));
					sb.Append ("造成");
					sb.Append (RichTextUtil.AddColor (d.value.ToString (), ColorUtility.ToHtmlStringRGB (Color.red)));
					sb.Append ("点");
					DictHeroExportProp.Model modelData = DictDataManager.Instance.dictHeroExportProp.GetModel ((int)d.propID);
					sb.Append (modelData.name);
				}
			}

			// All lines of this call are posted as one log entry, and the page shows the entry
			// once whatever the number of defenders.
			viewManager.battlePage.PostLog (sb);
			this.viewManager.battlePage.ShowExportProp (d,order);
		}

		/// <summary>
		/// Damage from a buff: the line names the buff's source hero and the buff, with this hero
		/// as the receiver.
		/// </summary>
		public void ShowExportProp(int round,BattleLogicBuff source,BattleLogicExportProp d,int order){
			StringBuilder sb = new StringBuilder ();
			sb.Append (round+":");
			sb.Append (RichTextUtil.AddColor(source.buffSource.Name,source.buffSource.modelData.qulity));
			sb.Append ("产生的");
			sb.Append (RichTextUtil.AddColor(source.modelData.name,ColorUtil.Color_Green));
			sb.Append ("对");
			sb.Append (RichTextUtil.AddColor(bh.Name,bh.modelData.qulity));
			sb.Append ("造成");
			sb.Append (RichTextUtil.AddColor(d.value.ToString(),ColorUtility.ToHtmlStringRGB(Color.red)));
			sb.Append ("点");
			DictHeroExportProp.Model modelData = DictDataManager.Instance.dictHeroExportProp.GetModel((int)d.propID);
			sb.Append (modelData.name);

			viewManager.battlePage.PostLog (sb);
			this.viewManager.battlePage.ShowExportProp (d,order);
		}

		/// <summary>
		/// Used for entries with neither a skill nor a buff source, naming the attacking hero
		/// directly.
		/// </summary>
		public void ShowExportProp(int round,BattleLogicHero hero,BattleLogicExportProp d,int order){
			StringBuilder sb = new StringBuilder ();
			sb.Append (round+":");
			sb.Append (RichTextUtil.AddColor(hero.Name,hero.modelData.qulity));
			sb.Append ("对");
			sb.Append (RichTextUtil.AddColor(bh.Name,bh.modelData.qulity));
			sb.Append ("造成");
			sb.Append (RichTextUtil.AddColor(d.value.ToString(),ColorUtility.ToHtmlStringRGB(Color.red)));
			sb.Append ("点");
			DictHeroExportProp.Model modelData = DictDataManager.Instance.dictHeroExportProp.GetModel((int)d.propID);
			sb.Append (modelData.name);

			viewManager.battlePage.PostLog (sb);
			this.viewManager.battlePage.ShowExportProp (d,order);
		}

		/// <summary>
		/// 技能开始，最先发生的事情是朝目标移动
		/// </summary>
		/// <param name="target">Target.</param>
		/// <param name="duration">Duration.</param>
		public void MoveTo(ViewHero target,float duration){
			// Stops 70% of the way to the target: with this hero at x 0 and the target at x 100,
			// it tweens to x 70 over duration.
			Vector3 distance = target.ui.transform.position - ui.transform.position;
			Vector3 v  = distance * 0.7f; 
			Vector3 toTargetPoint = ui.transform.position + v;

			ui.HideHideUI ();
			ui.transform.DOMove (toTargetPoint, duration);
			this.PlayAnim ("move");
		}

		/// <summary>
		/// 技能执行，交战状态
		/// </summary>
		public void StandTo(){
			ui.HideHideUI ();
			PlayAnim ("attack");
		}

		public void Idle(){
			this.PlayAnim ("idle");
			ui.ShowHideUI ();
		}

		public void PlayAnim(string id){
			ui.PlayAnim (id);
		}

		public void Release(string release_effect){
			// A null or empty effect name means the skill has no release effect, so nothing is
			// spawned.
			if (string.IsNullOrEmpty (release_effect)) {
				return;
			}
			GameObject releaseEffect = GameObjectPoolManager.Instance.GetGameObjectDirect ("model/skill_release/frame-effect");
			if (releaseEffect != null) {
				UnityTools.SetCenterParent (releaseEffect.transform, ui.skillEffectPos);
				UGUISpriteAnimation anim = releaseEffect.GetComponentInChildren<UGUISpriteAnimation> ();
				anim.SpriteFrames = SpritePackerManager.Instance.GetSprites ("skill_release/" + release_effect);
				anim.wrapMode = WrapMode.Once;
				anim.Rewind ();
				// Frames play at 15 per second, so 30 frames last 2 s; the 0.1 s floor keeps an
				// effect with no frames from returning to the pool at once.
				float effectTime = anim.SpriteFrames.Count * 1f / 15f;
				effectTime = Mathf.Max (effectTime,0.1f);
				GameObjectPoolManager.Instance.Unspawn (releaseEffect,effectTime);
			}
		}

		public void Behit(ViewOneSkill skill,float duration){
			// The shake plays on every hit, even when the skill has no hit effect configured.
			ui.heroStandPos.DOShakePosition (0.3f, 3f, 10);
			if (string.IsNullOrEmpty (skill.modelData.hit_effect)) {
				return;
			}
			GameObject hitEffect = null;
			// Without a hit_prefab the shared frame-effect prefab is used; the sprite frames come
			// from hit_effect in both cases.
			if (string.IsNullOrEmpty (skill.modelData.hit_prefab)) {
				hitEffect = GameObjectPoolManager.Instance.GetGameObjectDirect ("model/skill_hit/frame-effect");
			} else {
				hitEffect = GameObjectPoolManager.Instance.GetGameObjectDirect ("model/skill_hit/" + skill.modelData.hit_prefab);
			}
			if (hitEffect != null) {
				UnityTools.SetCenterParent (hitEffect.transform, ui.behitEffectPos);
				UGUISpriteAnimation anim = hitEffect.GetComponentInChildren<UGUISpriteAnimation> ();
				anim.SpriteFrames = SpritePackerManager.Instance.GetSprites ("skill_hit/" + skill.modelData.hit_effect);
				anim.Rewind ();
				GameObjectPoolManager.Instance.Unspawn (hitEffect, duration);
			}
		}

		public void ProjectTo(ViewOneSkill skill,float duration){
			if (string.IsNullOrEmpty (skill.modelData.project_effect)) {
				return;
			}

			// One projectile per hit target, turned toward it through transform.right, tweened to
			// its position and returned to the pool after the same duration as the tween.
			foreach(long hitTargetId in skill.skillExport.skillHitTargets){
				ViewHero targetHero = skill.viewOne.viewHeros [hitTargetId];
				GameObject flyEffect = GameObjectPoolManager.Instance.GetGameObjectDirect ("model/fly/" + skill.modelData.project_effect);
				if (flyEffect != null) {
					UnityTools.SetCenterParent (flyEffect.transform, ui.skillEffectPos);
					flyEffect.transform.right = (targetHero.ui.transform.position - ui.transform.position);
					flyEffect.transform.DOMove (targetHero.ui.transform.position, duration);
					GameObjectPoolManager.Instance.Unspawn (flyEffect, duration);
				}
			}
		}

		public void HitTargets(ViewOneSkill skill, float duration){
			foreach(long hitTargetId in skill.skillExport.skillHitTargets){
				ViewHero defenceHero = skill.viewOne.viewHeros [hitTargetId];
				defenceHero.Behit (skill, duration);
			}
		}

		public void Return(float duration){
			PlayAnim ("move");
			// Tweens back to local position zero under the parent while the move animation plays.
			ui.transform.DOLocalMove (UnityEngine.Vector3.zero, duration);
		}
	}
}
