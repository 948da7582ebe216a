/*
 * Pairs a prop id with two double values, val and totalVal.
 */
using UnityEngine;

namespace Battle.Logic
{
    public class BattleLogicBuffProp
    {
        public double val;

        public double totalVal;

        public string propId;
    }

}
