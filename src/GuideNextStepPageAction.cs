/*
 * Opens the guide's next-step page and completes at once.
 */
using Grow;
using MILAREL.UI;

public class GuideNextStepPageAction : EngineExeAction
{
    protected override bool OnActionStart(BaseTrigger trigger)
    {
        UIBoxManager.Instance.CreatGudeNextPage(true);
        return true;
    }
}
