/*
 * Plain data holder for one world boss entry: a copyId, an hp value and a list of integer hero ids
 * in guajiHeros.
 */
using System.Collections.Generic;

namespace Grow {
    internal class GrowWorldBossItem {
        public string copyId;
        public double hp;
        public List<int> guajiHeros = new List<int>();
    }
}
