/*
 * Holds one BattleLogicSkill; Init stores it and ignores the id and level arguments.
 */
using UnityEngine;

namespace Battle.Logic
{
    public class BattleLogicSkillRelease
    {
        public BattleLogicSkill source;


        public void Init(BattleLogicSkill _source, string skillID, int skillLev)
        {
            this.source = _source;
        }
    }
}
