/*
 * Sets the guide mask from "isopen", then completes.
 */
using System;

namespace MILAREL.UI
{
    public class GuideObstructAction : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // A value of 0 passes true to Mask, and any other integer passes false.
            Boolean on = int.Parse(vals["isopen"]) == 0 ? true : false;
            GuideManager.Instance.Mask(on);
            return true;
        }
    }
}
