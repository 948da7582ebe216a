/*
 * Everything one battle is computed from. Init(RequestCopy) takes the attack side from the
 * player's formation (the tianji formation for tianji boss copies) and the defence side from the
 * copy's enemies, or from the other player's formation when the request names a player. Hp carried
 * over from earlier fights comes from the request (pata, sect boss) or from the player's saved boss
 * lists (tianji, world boss). The seed depends only on the copy, the player and the opponent, so a
 * battle computed before a server call (pvp, sect boss) and computed again for the replay is the
 * same fight when the sides are the same.
 */
using System;
using System.Collections.Generic;
using Grow;

namespace Battle.Input
{
	public class BattleInput
	{
		public long seed;

		public List<InputHero> attacks = new List<InputHero>();

		public List<InputHero> defences = new List<InputHero>();

		/// <summary>
		/// Hero ids of the attack side, for the heroes' share of the copy rewards.
		/// </summary>
		public List<string> attackHeroIds = new List<string>();

		public void Init(RequestCopy requestCopy)
		{
			attacks.Clear();
			defences.Clear();
			attackHeroIds.Clear();

			GrowFullPlayer self = GrowFun.Ins.growFullPlayer;
			seed = GetSeed(requestCopy.copyID, self.instPlayer.id, requestCopy.playerUid);

			bool tianji = requestCopy.dictChapterTypeEnum == DictChapterTypeEnum.tianji_boss;
			List<string> formation = tianji ? new List<string>(self.growSimplePlayer.tianji_hero_arrays) : self.growSimplePlayer.GetPlayerHeroArrays();
			for (int pos = 0; pos < formation.Count; pos++) {
				GrowHero gh = string.IsNullOrEmpty(formation[pos]) ? null : self.GetGrowHero(formation[pos]);
				if (gh == null) {
					continue;
				}
				InputHero hero = CreateInputHero(gh, pos);
				double hpPercent;
				if (tianji) {
					if (self.growSimplePlayer.tianji_battle_boss_dict.TryGetValue("player_hero_id" + gh.modelData.id, out hpPercent)) {
						hero.hpPercent = hpPercent;
					}
				} else if (requestCopy.pataAttackHpPercents.TryGetValue(gh.modelData.id, out hpPercent)) {
					hero.hpPercent = hpPercent;
				}
				attacks.Add(hero);
				attackHeroIds.Add(gh.modelData.id);
			}

			if (requestCopy.TargetIsPlayer) {
				GrowFullPlayer other;
				GrowFun.Ins.players.TryGetValue(requestCopy.playerUid, out other);
				if (other != null) {
					List<string> otherFormation = other.growSimplePlayer.GetPlayerHeroArrays();
					for (int pos = 0; pos < otherFormation.Count; pos++) {
						GrowHero gh = string.IsNullOrEmpty(otherFormation[pos]) ? null : other.GetGrowHero(otherFormation[pos]);
						if (gh != null) {
							defences.Add(CreateInputHero(gh, pos));
						}
					}
				}
				return;
			}

			List<string> enemyIds = requestCopy.modelData.enemy_id;
			for (int pos = 0; pos < enemyIds.Count; pos++) {
				DictChapterEnemy.Model enemy = string.IsNullOrEmpty(enemyIds[pos]) ? null : DictDataManager.Instance.dictChapterEnemy.GetModel(enemyIds[pos]);
				if (enemy == null) {
					continue;
				}
				InputHero hero = CreateInputEnemy(enemy, pos);
				double hpPercent;
				int bossHp;
				if (requestCopy.enemyHpPercents.TryGetValue(pos, out hpPercent)) {
					hero.hpPercent = hpPercent;
				} else if (tianji && self.growSimplePlayer.tianji_battle_boss_dict.TryGetValue("enemy_pos" + pos, out hpPercent)) {
					hero.hpPercent = hpPercent;
				} else if (requestCopy.dictChapterTypeEnum == DictChapterTypeEnum.world_boss && enemy.hp > 0
					&& self.growSimplePlayer.daily_battle_boss_dict.TryGetValue(requestCopy.copyID, out bossHp)) {
					hero.hpPercent = (double)bossHp / enemy.hp;
				}
				defences.Add(hero);
			}
		}

		/// <summary>
		/// FNV-1a over the copy id, mixed with both player ids; string.GetHashCode is not used since
		/// it changes from run to run.
		/// </summary>
		static long GetSeed(string copyID, long selfPid, long otherPid)
		{
			unchecked {
				long hash = (long)14695981039346656037UL;
				foreach (char c in copyID) {
					hash = (hash ^ c) * 1099511628211L;
				}
				hash = (hash ^ selfPid) * 1099511628211L;
				hash = (hash ^ otherPid) * 1099511628211L;
				return hash & long.MaxValue;
			}
		}

		/// <summary>
		/// A hero of a player: its grown attributes (plus the player's own jingjie, yueli and title
		/// attributes for the main hero) and its unlocked active skills, hero skills and equipment
		/// skills, by skill order.
		/// </summary>
		static InputHero CreateInputHero(GrowHero gh, int pos)
		{
			InputHero hero = new InputHero();
			hero.modelData = gh.modelData;
			hero.Name = gh.modelData.name;
			hero.level = gh.instHero.level;
			hero.starLev = gh.instHero.starLev;
			hero.pos = pos;
			hero.inputAttribute = gh.normalAttribute;
			GrowSimplePlayer owner = gh.fullPlayer.growSimplePlayer;
			if (gh.instHero.heroId == owner.instPlayer.mainHeroId) {
				hero.inputAttribute.Add(owner.jingjieAttributeData);
				hero.inputAttribute.Add(owner.yueliAttributeData);
				hero.inputAttribute.Add(owner.chenghaoAttributeData);
			}

			List<GrowSkill> growSkills = new List<GrowSkill>(gh.skillGSs.Values);
			growSkills.AddRange(gh.GetEquipSkills());
			foreach (GrowSkill gs in growSkills) {
				if (gs.modelData.skill_trigger == "passtive_attr" || !gs.UnLocked()) {
					continue;
				}
				if (hero.skillInfos.Exists(s => s.skillId == gs.instSkill.skillId)) {
					continue;
				}
				hero.skillInfos.Add(CreateInputSkill(gs.instSkill.skillId, gs.instSkill.level, gs.modelData.order));
			}
			SortSkills(hero.skillInfos);
			return hero;
		}

		/// <summary>
		/// An enemy of a copy: its hero row grown to the enemy's level (the enemy's hp, when set, is
		/// its max hp) and all the hero's active skills at level 1.
		/// </summary>
		static InputHero CreateInputEnemy(DictChapterEnemy.Model enemy, int pos)
		{
			DictHeroHero.Model m = DictDataManager.Instance.dictHeroHero.GetModel(enemy.hero_id);
			int lev = Math.Max(1, enemy.level);
			InputHero hero = new InputHero();
			hero.modelData = m;
			hero.Name = string.IsNullOrEmpty(enemy.name) ? m.name : enemy.name;
			hero.level = lev;
			hero.starLev = 1;
			hero.pos = pos;
			hero.inputAttribute.phy_attack = m.attack + m.attack_lev * (lev - 1);
			hero.inputAttribute.pyh_def = m.defence + m.defence_lev * (lev - 1);
			hero.inputAttribute.add_maxhp = enemy.hp > 0 ? enemy.hp : m.hp + m.hp_lev * (lev - 1);
			hero.inputAttribute.add_maxmp = m.mp + m.mp_lev * (lev - 1);
			hero.inputAttribute.shenfa = m.shenfa + m.shenfa_lev * (lev - 1);
			hero.inputAttribute.jinggu = m.jingu + m.jingu_lev * (lev - 1);
			hero.inputAttribute.neili = m.neili + m.neili_lev * (lev - 1);
			hero.inputAttribute.attack_speed = m.attack_speed;

			foreach (DictHeroSkill.Model skill in DictDataManager.Instance.dictHeroHero.GerHeroSKillModels(m.id)) {
				if (skill.skill_trigger == "passtive_attr" || hero.skillInfos.Exists(s => s.skillId == skill.id)) {
					continue;
				}
				hero.skillInfos.Add(CreateInputSkill(skill.id, 1, skill.order));
			}
			SortSkills(hero.skillInfos);
			return hero;
		}

		static InputSkill CreateInputSkill(string skillId, int skillLev, int skillOrder)
		{
			InputSkill skill = new InputSkill();
			skill.skillId = skillId;
			skill.skillLev = skillLev;
			skill.skillOrder = skillOrder;
			return skill;
		}

		static void SortSkills(List<InputSkill> skills)
		{
			skills.Sort((x, y) => x.skillOrder != y.skillOrder ? x.skillOrder.CompareTo(y.skillOrder) : string.CompareOrdinal(x.skillId, y.skillId));
		}
	}
}
