/*
 * What one action in a round did: a skill use (skill set) or a buff going off or ending (buff
 * set). attackGUID is the caster or the buff's source; props are the hp changes and misses,
 * loadBuffs the buffs put on, unloadBuffs the guids of buffs taken off.
 */
using System.Collections.Generic;

namespace Battle.Logic
{
    public class BattleLogicOneSkillExport
    {
        public long attackGUID;
        public int roundNum;
        public BattleLogicSkill skill;
        public BattleLogicBuff buff;
        public List<long> skillHitTargets = new List<long>();
        public List<BattleLogicExportProp> props = new List<BattleLogicExportProp>();
        public List<BattleLogicExportBuff> loadBuffs = new List<BattleLogicExportBuff>();
        public List<long> unloadBuffs = new List<long>();
    }
}
