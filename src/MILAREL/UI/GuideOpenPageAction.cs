/*
 * Opens the page in "pageName" with "pageOption"; both keys must exist, then completes
 * immediately.
 */
namespace MILAREL.UI
{
    public class GuideOpenPageAction : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            string pageName = vals["pageName"];
            string param = vals["pageOption"];
            UIPageManager.Instance.OpenPage(pageName, param);
            return true;
        }

    }
}
