/*
 * Groups the skill records made in one round, tagged with the round number given to the
 * constructor.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle.Logic
{
    //每个回合内
    public class BattleLogicOneRoundExport
    {
        public int roundNum;
        public List<BattleLogicOneSkillExport> skillExports = new List<BattleLogicOneSkillExport>();

        public BattleLogicOneRoundExport(int num)
        {
            this.roundNum = num;
        }

    }
}
