/*
 * Trigger kinds for reward tasks, numbered from 1, so MAX_COUNT is 4.
 */
using UnityEngine;
using MILAREL;

public enum DictRewardTaskTriggerEnum
{
	reward_check=1,  // 满足任务要求后，客户端不用发协议，自动完成
	simple_check=2,  // 简单任务，满足条件需要领取奖励
	custom=3,        // 自定义任务
	MAX_COUNT
}
