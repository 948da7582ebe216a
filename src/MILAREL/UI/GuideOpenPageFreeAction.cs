/*
 * OnActionStart only returns true, so the action completes as soon as it starts.
 */
using UnityEngine;

namespace MILAREL.UI
{
    public class GuideOpenPageFreeAction : EngineExeAction
    {
        protected bool buttonClicked;
        protected GameObject tipObj;
        UIPage page;

        protected override bool OnActionStart(BaseTrigger trigger)
        {

            return true;
        }
    }
}
