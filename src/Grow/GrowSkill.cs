/*
 * Wraps one skill record (PBInstSkill) and turns it into attribute bonuses and upgrade checks. Its
 * base and per-level ability models are resolved once in the constructor from the skill's
 * dictionary row. ResetAttribute rebuilds normalAttributeData from them on construction and on
 * every Update. Whether the skill counts depends on UnLocked, which checks either the owning
 * hero's star level or, for an equipment skill, that the owning hero wears every piece of the
 * matching equipment set.
 */
using Com.Communication;
using System;
using System.Collections.Generic;

namespace Grow {
	public class GrowSkill {
        public GrowFullPlayer fullPlayer {
            get;
            private set;
        }
        public PBInstSkill instSkill;

        public DictHeroSkill.Model modelData {
            get {
                return DictDataManager.Instance.dictHeroSkill.GetModel(instSkill.skillId);
            }
        }
        public DictHeroSkillLev.Model levelModelData {
            get {
                return DictDataManager.Instance.dictHeroSkillLev.GetModel(instSkill.level);
            }
        }
        public DictAbility.Model baseAbility;
        public DictAbility.Model levelAbility;
        public NormalAttributeData normalAttributeData = new NormalAttributeData();

        public GrowSkill(GrowFullPlayer parentPlayer, PBInstSkill instSkill) {
            this.fullPlayer = parentPlayer;
            this.instSkill = instSkill;

            // The ability models are looked up only here; Update does not resolve them again.
            if(!string.IsNullOrEmpty(this.modelData.abilityid)) {
                this.baseAbility = DictDataManager.Instance.dictAbility.GetModel(this.modelData.abilityid);
            }
            if(!string.IsNullOrEmpty(this.modelData.abilityid_lev)) {
                this.levelAbility = DictDataManager.Instance.dictAbility.GetModel(this.modelData.abilityid_lev);
            }
            ResetAttribute();
        }

        public void Update(PBInstSkill instSkill) {
            this.instSkill = instSkill;
            ResetAttribute();
        }

        private void ResetAttribute() {
            // Only skills whose skill_trigger is 'passtive_attr' contribute attributes; for any
            // other trigger, normalAttributeData is left as it was, with no Reset.
            if(this.modelData.skill_trigger != "passtive_attr") {
                return;
            }
            this.normalAttributeData.Reset();
            // A locked passive skill ends with empty data because of the Reset above.
            if(!UnLocked()) {
                return;
            }
            if(baseAbility != null) {
                this.normalAttributeData.Add(baseAbility);
            }
            if(levelAbility != null) {
                // The level ability is added level − 1 times, so level 1 gets only the base and
                // level 4 gets the base plus three copies.
                for(int i = 0; i < this.instSkill.level - 1; i++) {
                    this.normalAttributeData.Add(levelAbility);
                }
            }
        }

        public bool UnLocked() {
            // A hero uid is checked before an equipment uid, and a skill with neither above zero
            // is always locked.
            if(this.instSkill.heroUid > 0) {
                GrowHero grow = this.fullPlayer.GetGrowHeroByHeroUId(this.instSkill.heroUid);
                return UnLocked(grow);
            } else if(this.instSkill.equipUid > 0) {
                GrowEquip grow = this.fullPlayer.GetGrowEquipByUid(this.instSkill.equipUid);
                return UnLocked(grow);
            }
            return false;
        }

        private bool UnLocked(GrowHero hero) {
            // The skill unlocks once the hero's starLev reaches the row's hero_star.
            return modelData.hero_star <= hero.instHero.starLev;
        }

        private bool UnLocked(GrowEquip ge) {
            GrowHero heroOwner = this.fullPlayer.GetGrowHeroByHeroUId(ge.instEquip.heroUid);
            if(heroOwner == null) {
                return false;
            }
            // Among the equip-skill rows for this equipment, the last one whose skills contain
            // this skill id is used. The skill unlocks only if the owner hero has every entry of
            // that row's equips, and an empty equips list counts as unlocked.
            List<DictEquipEquipSkill.Model> listModel = DictDataManager.Instance.dictEquipEquipSkill.GetModels(ge.modelData.id);
            DictEquipEquipSkill.Model Lv = null;
            foreach(var tmpItem in listModel) {
                if(tmpItem.skills.Contains(this.instSkill.skillId)) {
                    Lv = tmpItem;
                }
            }
            bool result = true;
            foreach(var tmpItem in Lv.equips) {
                if(!heroOwner.HasEquipEquip(tmpItem)) {
                    result = false;
                    break;
                }
            }
            return result;
        }

        public int order {
            get {
                // A customOrder of 0 means none is set, so the dictionary order is used.
                if(this.instSkill.customOrder == 0) {
                    return this.modelData.order;
                }
                return this.instSkill.customOrder;
            }
        }
        /// <summary>
        /// 升级
        /// </summary>
        /// <returns><c>true</c>, if the skill can level up, <c>false</c> otherwise.</returns>
        /// <param name="heroLev">Hero lev.</param>
        public bool CanLevelUp(int heroLev) {
            // Checks run in this order: unlocked, level below heroLev, then the current level's
            // cost_point and cost_coin against the player's skill_point and coin. A level 5 skill
            // on a level 5 hero fails before any cost is checked.
            if(!UnLocked()) {
                return false;
            }
            if(this.instSkill.level >= heroLev) {
                return false;
            }
            if(this.levelModelData.cost_point > fullPlayer.skill_point) {
                return false;
            }
            if(this.levelModelData.cost_coin > fullPlayer.coin) {
                return false;
            }
            return true;
        }
    }
}
