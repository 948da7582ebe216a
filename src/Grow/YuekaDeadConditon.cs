/*
 * Passes while today's day number, counted from DateTime tick zero, has not passed the stored end
 * day. progressNum holds the days remaining, never below 0.
 */
using System;
using System.Linq;

namespace Grow
{
    public class YuekaDeadConditon : BaseCheckCondition
    {
        public YuekaDeadConditon()
        {

        }

        public override bool CheckCondition()
        {
            long endDay = GrowFun.Ins.growFullPlayer.GetLongPropValByPropEnum("yueka_dead_day");
            TimeSpan timeSpan = ServerTimerTool.CurrentTime - new DateTime(0);
            int timeNow = timeSpan.Days;
            // With endDay 100 and timeNow 97, progress is 3 and the check passes. On day 100 it
            // still passes; on day 101 progress is 0 and it fails.
            progressNum = Math.Max(0, endDay - timeNow);
            if (timeNow > endDay)
            {
                return false;
            }
            return true;
        }
    }
}
