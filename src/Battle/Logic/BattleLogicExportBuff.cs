/*
 * Plain record of one buff's id, guid, source and target guids.
 */
using UnityEngine;

namespace Battle.Logic
{
    public class BattleLogicExportBuff
    {
        public long sourceGUID;
        public long targetGUID;
        public string buffId;
        public long buffGUID;
    }
}
