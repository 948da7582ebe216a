/*
 * Passes when the days remaining before the stored end day, floored at 0, are at least obj_num.
 */
using System;

namespace Grow
{
    public class YuekaDeadCoundConditon : BaseCheckCondition
    {
        public YuekaDeadCoundConditon()
        {

        }

        public override bool CheckCondition()
        {
            long endDay = GrowFun.Ins.growFullPlayer.GetLongPropValByPropEnum("yueka_dead_day");
            TimeSpan timeSpan = ServerTimerTool.CurrentTime - new DateTime(0);
            int timeNow = timeSpan.Days;
            progressNum = Math.Max(0, endDay - timeNow);
            // With endDay 100, timeNow 95 and obj_num 3, progress is 5 and the check passes.
            return progressNum >= modelData.obj_num;
        }
    }
}
