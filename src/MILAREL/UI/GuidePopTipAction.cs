/*
 * Shows a chain of pop-up messages taken from the "state" value.
 */
using System;

namespace MILAREL.UI
{
    /// <summary>
    /// Pops the message.
    /// </summary>
    public class GuidePopTipAction : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            // Splits on '#' and drops empty pieces, so "a##b" becomes ["a","b"].
            string[] args = CommonUtil.GetSplitString(vals["state"], '#', StringSplitOptions.RemoveEmptyEntries);
            UIBoxManager.Instance.CreateMulityPopMessage(args);
            return true;
        }
    }
}
