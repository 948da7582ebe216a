/*
 * Runs one hero skill from its table row. StartSkill picks targets, puts the skill on cooldown
 * through the battle's round event manager, and then fills one BattleLogicOneSkillExport, buff
 * results first and damage results second. Hit, miss and buff chances are drawn from the battle's
 * randomUtil. Damage and buff rates come from BattleUtil.Calculate formula groups, which share the
 * results_gongshi cache on this skill. IsReady is the outside check before StartSkill, and
 * SetReady is the cooldown callback that re-arms the skill.
 */
using Battle.Logic;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Battle.Logic
{
    public class BattleLogicSkill
    {
        /// <summary>
        /// Looked up again by heroSkillID on every access, so Init must set the id before anything
        /// reads this.
        /// </summary>
        public DictHeroSkill.Model modelData
        {
            get
            {
                return DictDataManager.Instance.dictHeroSkill.GetModel(heroSkillID);
            }
        }

        public bool isReady = true;
        /// <summary>
        /// Scratch cache of formula group results; it is cleared before each top-level Calculate
        /// because Calculate adds its group id to it.
        /// </summary>
        public Dictionary<string, double> results_gongshi = new Dictionary<string, double>();

        public string heroSkillID;
        public int skillLev;
        public double dmgFactor;
        public BattleLogicHero source;
        public RoundEnentHandler cdHandler;
        public List<BattleLogicHero> targets;

        public void Init(BattleLogicHero source, string skillID, int skillLev)
        {
            this.source = source;
            this.heroSkillID = skillID;
            this.isReady = true;
            this.skillLev = skillLev;
            this.targets = new List<BattleLogicHero>();
            // Level scaling: level 3 with dmg_factor_lev 0.1 and dmg_factor 1.0 gives 1.3. A
            // result of 0 makes ExportHitDamage skip every target.
            dmgFactor = this.skillLev * (modelData.dmg_factor_lev) + modelData.dmg_factor;
        }

        public BattleLogicOneSkillExport StartSkill()
        {
            List<BattleLogicHero> _targets = new List<BattleLogicHero>(GetTargets((SelectTargetStrategy)modelData.SelectStrategy, (SelectTargetType)modelData.target));
            targets.Clear();
            targets.AddRange(_targets);

            // The old handler is deleted first so that only the newest cooldown event is tracked
            // by this skill.
            isReady = false;
            if (this.cdHandler != null)
            {
                source.logic.roundEventManager.Delete(this.cdHandler);
            }
            this.cdHandler = source.logic.roundEventManager.CreateEvent(SetReady, modelData.cd);

            BattleLogicOneSkillExport data = new BattleLogicOneSkillExport();
            data.attackGUID = source.guid;
            data.roundNum = source.logic.RoundNum;
            data.skill = this;

            // Buffs run before damage, so anything LoadBuff records in data comes ahead of the
            // damage entries.
            ExportHitBuff(ref data);

            ExportHitDamage(ref data);
            return data;
        }

        void ExportHitBuff(ref BattleLogicOneSkillExport data)
        {
            if (string.IsNullOrEmpty(modelData.buff_id))
            {
                return;
            }

            foreach (var target in targets)
            {
                // Without a rate formula the rate stays 1, and the buff lands whenever the draw is
                // at most 1.
                double rate = 1;
                if (!string.IsNullOrEmpty(this.modelData.buff_radio_gongshi))
                {
                    results_gongshi.Clear();
                    rate = BattleUtil.Calculate(this.modelData.buff_radio_gongshi, this, target, ref results_gongshi);
                }

                if (rate >= source.logic.randomUtil.value)
                {
                    BattleLogicBuff buff = new BattleLogicBuff();
                    buff.Init(modelData.buff_id);
                    buff.LoadBuff(source, target, ref data);
                }
            }
        }

        void ExportHitDamage(ref BattleLogicOneSkillExport data)
        {
            if (this.dmgFactor == 0)
            {
                return;
            }

            foreach (var target in targets)
            {
                // Every target is listed as hit, whether or not it then dodges.
                data.skillHitTargets.Add(target.guid);

                // A miss happens when the target's miss_radio is at least the draw. For example,
                // miss_radio 0.2 against a draw of 0.15 records a MISS entry and skips both damage
                // and life steal for that target.
                if (target.miss_radio >= source.logic.randomUtil.value)
                {
                    BattleLogicExportProp dmgProp = BattleLogicExport.CreateBattleLogicExportProp(this, target);
                    dmgProp.propID = DictHeroExportPropEnum.MISS;
                    data.props.Add(dmgProp);
                    continue;
                }
                else
                {
                    results_gongshi.Clear();
                    double dmgVal = BattleUtil.Calculate(modelData.skill_calculate, this, target, ref results_gongshi);
                    // Damage is floored at 1, so a formula that yields 0 or less still deals 1.
                    double _dmgVal = System.Math.Max(1, dmgVal);

                    BattleLogicExportProp dmgProp = BattleLogicExport.CreateBattleLogicExportProp(this, target);
                    target.OnDMG(this.source, _dmgVal, ref dmgProp);
                    data.props.Add(dmgProp);

                    if (this.source.xixue_factor > 0)
                    {
                        BattleLogicExportProp xiXueProp = null;
                        // One XIXUE entry per skill use collects every damaged target and the
                        // summed heal.
                        BattleLogicExportProp _xiXueProp = data.props.Find(obj => obj.propID == DictHeroExportPropEnum.XIXUE);
                        if (_xiXueProp != null)
                        {
                            xiXueProp = _xiXueProp;
                            xiXueProp.totalDefenceGUIDs.Add(target.guid);
                        }
                        else
                        {
                            xiXueProp = BattleLogicExport.CreateBattleLogicExportProp(this, target);
                            data.props.Add(xiXueProp);
                            xiXueProp.totalDefenceGUIDs.Add(target.guid);
                        }
                        xiXueProp.propID = DictHeroExportPropEnum.XIXUE;
                        // Example: xixue_factor 0.1 with 155 damage heals 15.5 through
                        // OnAttackXixue, but the entry's value grows by the truncated 15.
                        double xiXueVal = this.source.xixue_factor * _dmgVal;

                        this.source.OnAttackXixue(xiXueVal);
                        xiXueProp.value += (int)xiXueVal;
                    }
                }
            }
        }

        /// <summary>
        /// 释放回调，用于触发CD
        /// </summary>
        public void SetReady()
        {
            isReady = true;
        }

        /// <summary>
        /// 外部调用，判断能否释放技能
        /// </summary>
        public bool IsReady()
        {
            // A positive jinfa on the caster blocks every skill whose fashu is positive, whatever
            // the cooldown says.
            if (this.source.jinfa > 0 && this.modelData.fashu > 0)
            {
                return false;
            }

            bool isExtench = true;
            switch (modelData.skill_trigger)
            {
                case "hp_trigger":
                    // hp_trigger skills are usable only at half health or below; for example, 400
                    // of 1000 gives 0.4 and passes. passtive_attr never reports ready, and any
                    // other trigger depends on the cooldown alone.
                    double precent = (this.source.hp / this.source.maxHpVal);
                    isExtench = precent <= 0.5;
                    break;
                case "passtive_attr":
                    isExtench = false;
                    break;
            }
            return isReady && isExtench;
        }

        public List<BattleLogicHero> GetTargets(SelectTargetStrategy selectTargetStrategy, SelectTargetType selectTargetType)
        {
            // SELF ignores the strategy and returns only the caster.
            if (selectTargetType == SelectTargetType.SELF)
            {
                return new List<BattleLogicHero>() { this.source };
            }
            if (selectTargetStrategy == SelectTargetStrategy.SAME_AS_LAST)
            {
                // Returns this skill's own targets list object, not a copy.
                return this.targets;
            }
            else
            {
                // The ENMEY type passes isPlayer true to the caster's GetTargets, and every other
                // non-SELF type passes false.
                bool isPlayer = selectTargetType == SelectTargetType.ENMEY;
                List<BattleLogicHero> targets = source.GetTargets(selectTargetStrategy, isPlayer);
                return targets;
            }
        }
    }
}
