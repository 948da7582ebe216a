/// <summary>
/// The task states of Grow.GrowTask.TaskState under the pinyin names the task pages use; the
/// values are taken from it, so GetRealState() and PBInstTask.state compare with either.
/// cun_zai: in progress; wan_cheng_ke_hu_qu: done, reward can be taken; ke_hu_qu_yi_wan_cheng:
/// reward taken.
/// </summary>
public enum TaskState
{
	ke_hu_qu_yi_wan_cheng = (int)Grow.GrowTask.TaskState.HadGetReward,
	cun_zai = (int)Grow.GrowTask.TaskState.NotCompleted,
	wan_cheng_ke_hu_qu = (int)Grow.GrowTask.TaskState.HadCompleted,
}
