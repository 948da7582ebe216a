/*
 * Keeps the step waiting for a set number of seconds, accumulated from frame deltas.
 */
using UnityEngine;

namespace MILAREL.UI
{
    public class TimeDelayGuideAction : EngineExeAction
    {
        protected float totalTimer;//总时间
        public float timer;

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            timer = 0;
            totalTimer = 0;
            // "delayTime" must exist. Unparseable text leaves 0, and any value of 0 or below ends
            // the action immediately.
            float.TryParse(vals["delayTime"], out totalTimer);
            if (totalTimer > 0)
            {
                return false;
            }
            return true;
        }

        protected override bool OnOrderUpdate()
        {
            // With 1.5 seconds and 0.5-second frames, three updates reach exactly 1.5, which is
            // not greater, so the fourth update finishes.
            timer += Time.deltaTime;
            if (timer > totalTimer)
            {
                return true;
            }
            return false;
        }
    }
}
