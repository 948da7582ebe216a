/*
 * Holds a battle's outcome and its per-round records, and builds the property entries that skills
 * and buffs add to those records.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle.Logic
{
    public class BattleLogicExport
    {
        public BattleLogic logic;
        public bool isWin;

        public List<BattleLogicOneRoundExport> roundExports = new List<BattleLogicOneRoundExport>();

        public static BattleLogicExportProp CreateBattleLogicExportProp(BattleLogicSkill skill, BattleLogicHero target)
        {
            // Skill entries take the caster as attacker and leave sourceBuff null.
            BattleLogicExportProp dmgProp = new BattleLogicExportProp();
            dmgProp.attackGUID = skill.source.guid;
            dmgProp.defenceGUID = target.guid;
            dmgProp.sourceSkill = skill;
            return dmgProp;
        }

        public static BattleLogicExportProp CreateBattleLogicExportProp(BattleLogicBuff buff, BattleLogicHero target)
        {
            // Buff entries take the buff's buffSource as attacker and leave sourceSkill null.
            BattleLogicExportProp dmgProp = new BattleLogicExportProp();
            dmgProp.attackGUID = buff.buffSource.guid;
            dmgProp.defenceGUID = target.guid;
            dmgProp.sourceBuff = buff;
            return dmgProp;
        }
    }
}
