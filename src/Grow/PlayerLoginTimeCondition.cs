/*
 * Passes when server time falls inside a daily hour window taken from obj_id as "start,end".
 */
using System;

namespace Grow
{
    public class PlayerLoginTimeCondition : BaseCheckCondition
    {
        public PlayerLoginTimeCondition()
        {

        }

        public override bool CheckCondition()
        {
            // obj_id needs at least two numeric entries. For "12,14", a time of 13:30 today
            // passes, and the bounds are inclusive.
            string[] times = CommonUtil.GetSplitString(modelData.obj_id, ',', StringSplitOptions.RemoveEmptyEntries);
            DateTime dateTime = ServerTimerTool.CurrentTime.Date;
            DateTime ctime = ServerTimerTool.CurrentTime;
            DateTime time1 = dateTime.AddHours(int.Parse(times[0]));
            DateTime time2 = dateTime.AddHours(int.Parse(times[1]));
            if(ctime >= time1 && ctime <= time2)
                return true;
            return false;
        }
    }
}
