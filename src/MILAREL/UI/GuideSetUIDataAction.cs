/*
 * Completes as soon as it starts, doing nothing else.
 */
namespace MILAREL.UI
{
    public class GuideSetUIDataAction : EngineExeAction
    {
        protected override bool OnActionStart(BaseTrigger trigger)
        {
            
                return true;
        }
    }
}
