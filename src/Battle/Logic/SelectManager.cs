/*
 * Chooses heroes for skills from one side of the battle, and isPlayer names that side. Every
 * selector applies the same filter: dead heroes are skipped, and cloaked heroes are skipped when
 * the requested side equals source.enemyIsPlayer. The heroes that pass are then taken by slot
 * order, row, column or random draw, or by lowest hp, attack or hp percent. All random choices go
 * through the battle's shared randomUtil, and the single-hero selectors return null when no hero
 * passes the filter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace Battle.Logic
{
    public class ConstData
    {
        /// <summary>
        /// Number of fpid slots that GetFirstActor scans, 0 through 5.
        /// </summary>
        public const int MaxHeroCount = 6;
        public const int RowHeroCount = 3;
    }

    public class SelectManager
    {
        /// <summary>
        /// Scans fpid 0 to 5 in order and returns the first hero that passes the filter, so a lower
        /// slot always wins over a higher one.
        /// </summary>
        public static BattleLogicHero GetFirstActor(BattleLogicHero source, bool isPlayer)
        {
            for (int i = 0; i < ConstData.MaxHeroCount; ++i)
            {
                // A null from GetActorByFpid is skipped just like a dead hero.
                BattleLogicHero target = source.logic.GetActorByFpid(i, isPlayer);
                if (target == null)
                {
                    continue;
                }

                if (target.IsDead)
                {
                    continue;
                }

                // Cloak hides a hero only when the side being searched equals the caster's
                // enemyIsPlayer value; searching the other side still finds cloaked heroes.
                if (target.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }
                return target;
            }

            return null;
        }

        /// <summary>
        /// Returns every filtered hero of the side in the order GetHeros gives them; the list is
        /// empty, never null, when none qualify.
        /// </summary>
        public static List<BattleLogicHero> GetCampActors(BattleLogicHero source, bool isPlayer)
        {
            List<BattleLogicHero> result = new List<BattleLogicHero>();

            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Uses the same filter and keeps only heroes whose row equals the argument; an empty list
        /// means no hero qualified.
        /// </summary>
        public static List<BattleLogicHero> GetActorsByRow(BattleLogicHero source, int row, bool isPlayer)
        {
            List<BattleLogicHero> result = new List<BattleLogicHero>();

            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }

                if (item.row == row)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Column counterpart of GetActorsByRow.
        /// </summary>
        public static List<BattleLogicHero> GetActorsByCol(BattleLogicHero source, int col, bool isPlayer)
        {
            List<BattleLogicHero> result = new List<BattleLogicHero>();

            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }

                if (item.col == col)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        public static BattleLogicHero GetRandomActor(BattleLogicHero source, bool isPlayer)
        {
            //从Camp阵营的武将中随机选武将
            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            List<BattleLogicHero> _targets = new List<BattleLogicHero>();

            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }
                _targets.Add(item);
            }

            if (_targets.Count > 0)
            {
                // The draw indexes the filtered list, so only living, visible heroes can be
                // chosen.
                return _targets[source.logic.randomUtil.Range(0, _targets.Count)];
            }

            return null;
        }

        /// <summary>
        /// Works like GetRandomActor but never returns the given exclusive hero; if that hero is
        /// the only eligible one, the result is null.
        /// </summary>
        public static BattleLogicHero GetRandomActorExclusive(BattleLogicHero source, bool isPlayer, BattleLogicHero exclusive)
        {
            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);
            List<BattleLogicHero> _targets = new List<BattleLogicHero>();


            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }

                if (!item.IsDead && item != exclusive)
                {
                    _targets.Add(item);
                }
            }

            if (_targets.Count > 0)
            {
                return _targets[source.logic.randomUtil.Range(0, _targets.Count)];
            }

            return null;
        }

        /// <summary>
        /// Picks up to count distinct filtered heroes. When count is at least the number eligible,
        /// all of them come back in list order and no draws are made.
        /// </summary>
        public static List<BattleLogicHero> GetRandomNumActors(BattleLogicHero source, bool isPlayer, int count, bool ignoreDead = false)
        {
            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);
            List<BattleLogicHero> _targets = new List<BattleLogicHero>();


            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }

                _targets.Add(item);
            }

            List<BattleLogicHero> result = new List<BattleLogicHero>();
            // The indexes refer to the filtered list, not to GetHeros, so they always point at
            // eligible heroes.
            int[] index = MultiRandomFromRange(source.logic.randomUtil, _targets.Count, count);
            for (int i = 0; i < index.Length; ++i)
            {
                result.Add(_targets[index[i]]);
            }

            return result;
        }

        //随机出n个不重复随机数
        public static int[] MultiRandomFromRange(RandomUtil randomUtil, int max, int number) //max:范围 number个数：例如从0-9生成3个随机数
        {
            // When max is at most number, it returns 0 to max-1 in order without drawing, and max
            // 0 gives an empty array; in the other branch number is below max, so the redraw loop
            // can always find an unused value.
            if (max <= number)
            {
                int[] temp = new int[max];
                for (int i = 0; i < max; i++)
                {
                    temp[i] = i;
                }
                return temp;
            }
            List<int> nums = new List<int>(number);
            for (int i = 0; i < number; i++)
            {
                int curNum = randomUtil.Range(0, max);       //获得最大值范围内随机数
                while (nums.IndexOf(curNum) != -1)              //使用IndexOf判断这个数是否已经在集合中
                {
                    curNum = randomUtil.Range(0, max);
                }
                nums.Add(curNum);                               //把不重复的随机数添加到集合中
            }
            return nums.ToArray();
        }

        /// <summary>
        /// Returns the filtered hero with the lowest hp. The strict comparison keeps the earliest
        /// hero on ties, and the result is null when no hero qualifies.
        /// </summary>
        public static BattleLogicHero GetMinHpActor(BattleLogicHero source, bool isPlayer)
        {
            BattleLogicHero minHpTarget = null;
            double minHpVal = double.MaxValue;
            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            List<BattleLogicHero> _targets = new List<BattleLogicHero>();
            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }

                _targets.Add(item);
            }

            foreach (var obj in _targets)
            {
                // Starting from double.MaxValue means the first hero's hp replaces it.
                if (obj.hp < minHpVal)
                {
                    minHpVal = obj.hp;
                    minHpTarget = obj;
                }
            }

            return minHpTarget;
        }

        /// <summary>
        /// Same selection on attackVal: the lowest attack wins, and the earliest hero wins ties.
        /// </summary>
        public static BattleLogicHero GetMinAttackActor(BattleLogicHero source, bool isPlayer)
        {
            BattleLogicHero minAttackTarget = null;
            double minAttackVal = double.MaxValue;
            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            List<BattleLogicHero> _targets = new List<BattleLogicHero>();
            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }

                _targets.Add(item);
            }

            foreach (var obj in _targets)
            {
                if (obj.attackVal < minAttackVal)
                {
                    minAttackVal = obj.attackVal;
                    minAttackTarget = obj;
                }
            }

            return minAttackTarget;
        }

        /// <summary>
        /// Same selection on hpPercent rather than raw hp; the earliest hero wins ties.
        /// </summary>
        public static BattleLogicHero GetMinHPPercentActor(BattleLogicHero source, bool isPlayer)
        {
            BattleLogicHero minHpTarget = null;
            double minHpVal = double.MaxValue;
            List<BattleLogicHero> targets = source.logic.GetHeros(isPlayer);

            List<BattleLogicHero> _targets = new List<BattleLogicHero>();
            foreach (var item in targets)
            {
                if (item.IsDead)
                {
                    continue;
                }

                if (item.IsCloak && source.enemyIsPlayer == isPlayer)
                {
                    continue;
                }
                _targets.Add(item);
            }

            foreach (var obj in _targets)
            {
                if (obj.hpPercent < minHpVal)
                {
                    minHpVal = obj.hpPercent;
                    minHpTarget = obj;
                }
            }

            return minHpTarget;
        }
    }
}
