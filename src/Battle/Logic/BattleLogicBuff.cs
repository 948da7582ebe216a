/*
 * A buff a skill put on a hero (DictHeroBuff row). Each buff_props item is "prop:val", prop being a
 * DictHeroExportPropEnum name or number. DMG and ADDHP act every space_round rounds: DMG hurts the
 * target by val times the source's attack, ADDHP heals it by val times its max hp; each time goes
 * out as an export of its own. The other props change the target while the buff lasts (round +
 * add_round rounds, at least 1): ATK, DEF and ATK_SPEED by val times the value at load, SHEN_FA,
 * NEI_LI, SHAN_BI, CritRadio, CritDamagePercent and XIXUE_Factor by val, and the states (JING_ZHI,
 * Xuanyun, HunShui, Fengyin, Meihuo, JinFa, XuRuo, CLOAKING, RENSHUBIAOJI) by one count. When it
 * ends the changes are undone and an export lists its guid in unloadBuffs.
 */
using System;
using System.Collections.Generic;

namespace Battle.Logic
{
    public class BattleLogicBuff
    {
        public long guid;
        public DictHeroBuff.Model modelData;
        public BattleLogicHero buffSource;
        public BattleLogicHero buffTarget;
        public List<BattleLogicBuffProp> props = new List<BattleLogicBuffProp>();

        private RoundEnentHandler triggerHandler;

        public void Init(string buff_id)
        {
            this.modelData = DictDataManager.Instance.dictHeroBuff.GetModel(buff_id);
            this.guid = BattleLogic.GET_GUID;
        }

        public void LoadBuff(BattleLogicHero source, BattleLogicHero target, ref BattleLogicOneSkillExport data)
        {
            if (modelData == null)
            {
                return;
            }
            this.buffSource = source;
            this.buffTarget = target;

            bool hasTrigger = false;
            foreach (string item in modelData.buff_props ?? new List<string>())
            {
                string[] pair = item.Split(':');
                DictHeroExportPropEnum propID;
                if (pair.Length < 2 || !Enum.TryParse(pair[0], out propID))
                {
                    continue;
                }
                BattleLogicBuffProp prop = new BattleLogicBuffProp();
                prop.propId = propID.ToString();
                prop.val = double.Parse(pair[1], System.Globalization.CultureInfo.InvariantCulture);
                props.Add(prop);
                if (IsTrigger(prop))
                {
                    hasTrigger = true;
                }
                else
                {
                    Change(prop, 1);
                }
            }

            BattleLogicExportBuff exportBuff = new BattleLogicExportBuff();
            exportBuff.sourceGUID = source.guid;
            exportBuff.targetGUID = target.guid;
            exportBuff.buffId = modelData.id;
            exportBuff.buffGUID = this.guid;
            data.loadBuffs.Add(exportBuff);

            RoundEventManager events = source.logic.roundEventManager;
            if (hasTrigger && modelData.space_round > 0)
            {
                triggerHandler = events.CreateEvent(Trigger, modelData.space_round);
            }
            events.CreateEvent(UnLoad, Math.Max(1, modelData.round + modelData.add_round));
        }

        static bool IsTrigger(BattleLogicBuffProp prop)
        {
            return prop.propId == DictHeroExportPropEnum.DMG.ToString() || prop.propId == DictHeroExportPropEnum.ADDHP.ToString();
        }

        BattleLogicOneSkillExport CreateExport()
        {
            BattleLogicOneSkillExport data = new BattleLogicOneSkillExport();
            data.attackGUID = buffSource.guid;
            data.roundNum = buffSource.logic.RoundNum;
            data.buff = this;
            return data;
        }

        void Trigger()
        {
            triggerHandler = null;
            if (buffTarget.IsDead || buffSource.logic.isOver)
            {
                return;
            }
            BattleLogicOneSkillExport data = CreateExport();
            foreach (BattleLogicBuffProp prop in props)
            {
                if (!IsTrigger(prop) || buffTarget.IsDead)
                {
                    continue;
                }
                BattleLogicExportProp exProp = BattleLogicExport.CreateBattleLogicExportProp(this, buffTarget);
                if (prop.propId == DictHeroExportPropEnum.DMG.ToString())
                {
                    buffTarget.OnDMG(buffSource, Math.Max(1, prop.val * buffSource.attackVal), ref exProp);
                }
                else
                {
                    buffTarget.OnTreat(buffSource, prop.val * buffTarget.maxHpVal, ref exProp);
                }
                prop.totalVal += exProp.value;
                data.props.Add(exProp);
            }
            buffSource.logic.AddSkillExport(data);
            if (!buffTarget.IsDead)
            {
                triggerHandler = buffSource.logic.roundEventManager.CreateEvent(Trigger, modelData.space_round);
            }
        }

        void UnLoad()
        {
            buffSource.logic.roundEventManager.Delete(triggerHandler);
            triggerHandler = null;
            foreach (BattleLogicBuffProp prop in props)
            {
                if (!IsTrigger(prop))
                {
                    Change(prop, -1);
                }
            }
            BattleLogicOneSkillExport data = CreateExport();
            data.unloadBuffs.Add(this.guid);
            buffSource.logic.AddSkillExport(data);
        }

        /// <summary>
        /// Puts on (sign 1) or takes off (sign -1) one lasting prop; totalVal keeps what was put on
        /// so that taking off undoes exactly that.
        /// </summary>
        void Change(BattleLogicBuffProp prop, int sign)
        {
            BattleLogicHero t = buffTarget;
            DictHeroExportPropEnum propID = (DictHeroExportPropEnum)Enum.Parse(typeof(DictHeroExportPropEnum), prop.propId);
            if (sign > 0)
            {
                switch (propID)
                {
                    case DictHeroExportPropEnum.ATK: prop.totalVal = prop.val * t.attack.value; break;
                    case DictHeroExportPropEnum.DEF: prop.totalVal = prop.val * t.defence.value; break;
                    case DictHeroExportPropEnum.ATK_SPEED: prop.totalVal = prop.val * t.attack_speed.value; break;
                    default: prop.totalVal = prop.val; break;
                }
            }
            double v = sign * prop.totalVal;
            switch (propID)
            {
                case DictHeroExportPropEnum.ATK: t.attack.value += v; break;
                case DictHeroExportPropEnum.DEF: t.defence.value += v; break;
                case DictHeroExportPropEnum.ATK_SPEED: t.attack_speed.value += v; break;
                case DictHeroExportPropEnum.SHEN_FA: t.shenfa.value += v; t.FreshAttribute(); break;
                case DictHeroExportPropEnum.NEI_LI: t.neili.value += v; t.FreshAttribute(); break;
                case DictHeroExportPropEnum.SHAN_BI: t.miss_radio += v; break;
                case DictHeroExportPropEnum.CritRadio: t.critRadio += v; break;
                case DictHeroExportPropEnum.CritDamagePercent: t.critDamagePercentAdd += v; break;
                case DictHeroExportPropEnum.XIXUE_Factor: t.xixue_factor += v; break;
                case DictHeroExportPropEnum.JING_ZHI: t.jingzhi += sign; break;
                case DictHeroExportPropEnum.Xuanyun: t.xuanyun += sign; break;
                case DictHeroExportPropEnum.HunShui: t.hunshui += sign; break;
                case DictHeroExportPropEnum.Fengyin: t.fengyin += sign; break;
                case DictHeroExportPropEnum.JinFa: t.jinfa += sign; break;
                case DictHeroExportPropEnum.XuRuo: t.xuruo += sign; break;
                case DictHeroExportPropEnum.CLOAKING: t.cloaking += sign; break;
                case DictHeroExportPropEnum.RENSHUBIAOJI: t.renshubiaoji += sign; break;
                case DictHeroExportPropEnum.Meihuo:
                    if (sign > 0) t.AddMeihuo(); else t.DesMeihuo();
                    break;
            }
        }
    }
}
