/*
 * Holds the player's row in the sect boss damage ranking, the ranking list and the boss record. It
 * derives percentages, counts and the cooldown from them, and each getter returns 0 or an empty
 * list while its source data is null.
 */
using Com.Communication;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Grow
{
    public class GrowMenpaiBoss
    {
        /// <summary>
        /// 自己的伤害排行
        /// </summary>
        public PBInstMenpaiBossDateRank selfData;
        /// <summary>
        /// 伤害排行信息
        /// </summary>
        public List<CustomMenpaiBossRankInfo> rankData;
        /// <summary>
        /// 门派Boss记录 用于保存Boss血量
        /// </summary>
        public PBInstMenpaiBossRecord bossRecordData;
        /// <summary>
        /// 玩家伤害占比
        /// </summary>
        public double dmgPercent
        {
            get
            {
                if (bossRecordData == null || selfData == null)
                {
                    return 0;
                }
                // Damage over the boss's total HP, computed as a double: 2500 damage against 10000
                // total gives 0.25.
                double percent = selfData.damage * 1.0d / bossRecordData.totalHP;
                return percent;
            }
        }

        /// <summary>
        /// Boss血量百分比
        /// </summary>
        public double bossHpPercent
        {
            get
            {
                // Only a live boss has a percentage; a dead or missing boss gives 0.
                if (bossAlive)
                {
                    return bossRecordData.remaindHp * 1.0d / bossRecordData.totalHP;
                }
                return 0;
            }
        }
        /// <summary>
        /// 当前挑战次数
        /// </summary>
        public int battleNum
        {
            get
            {
                if (selfData == null)
                {
                    return 0;
                }
                return selfData.battleNum;
            }
        }
        /// <summary>
        /// 玩家购买次数
        /// </summary>
        public int buyCount
        {
            get
            {
                if (selfData == null)
                {
                    return 0;
                }
                return selfData.buyCount;
            }
        }
        /// <summary>
        /// 伤害奖励
        /// </summary>
        public List<int> damageRewardGetInfo
        {
            get
            {
                if (selfData == null)
                {
                    return new List<int>();
                }
                // The '&'-separated reward string is parsed to ints with empty entries dropped,
                // and a new list is returned on each read.
                return CommonUtil.GetIntSplitString(selfData.damageRewardGetInfo, '&', StringSplitOptions.RemoveEmptyEntries);
            }
        }

        public long coolDownSecond
        {
            get
            {
                if (selfData == null)
                {
                    return 0;
                }
                // Elapsed whole seconds since the last attack. With a 300 second cooldown and 120
                // seconds elapsed, 180 remain; once the elapsed time reaches the cooldown, the
                // result is 0.
                DateTime lastBattleTime = ServerTimerTool.Java2CSTime(selfData.lastAttackTime);
                TimeSpan span = ServerTimerTool.CurrentTime - lastBattleTime;
                long second = (long)span.TotalSeconds;
                if (second > GrowFun.menpaiBossCoolDownSecond)
                {
                    return 0;
                }
                return GrowFun.menpaiBossCoolDownSecond - second;
            }
        }
        /// <summary>
        /// Boss是否存活
        /// </summary>
        public bool bossAlive
        {
            get
            {
                if (bossRecordData == null)
                {
                    return false;
                }
                // Any positive remaining HP counts as alive.
                return bossRecordData.remaindHp > 0;
            }
        }

        public string currentRank
        {
            get; set;
        }
    }
}
