/*
 * Hides the guide and completes immediately.
 */
namespace MILAREL.UI
{
    public class GuideCloseGuideUIAction : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            GuideManager.Instance.HideGuide();
            return true;
        }
    }
}
