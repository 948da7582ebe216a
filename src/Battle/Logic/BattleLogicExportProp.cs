/*
 * One effect record from a skill or buff; a XIXUE entry lists every damaged target in
 * totalDefenceGUIDs and sums their heal in value.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle.Logic
{
    public class BattleLogicExportProp
    {
        public long attackGUID;
        public long defenceGUID;
        public BattleLogicSkill sourceSkill;
        public BattleLogicBuff sourceBuff;

        public double value;
        public DictHeroExportPropEnum propID;
        public bool isCrit;
        public List<long> totalDefenceGUIDs = new List<long>();

    }
}
