/*
 * Opens the notice at VersionTool.gonggaoUrl, then completes immediately.
 */
namespace MILAREL.UI
{
    /// <summary>
    /// 客户端用于公告打开显示，为了公告的隔离
    /// </summary>
    public class GuideOpenNoticeAction : EngineExeAction
    {

        protected override bool OnActionStart(BaseTrigger trigger)
        {
            UIBoxManager.Instance.OpenGongGao(VersionTool.gonggaoUrl);
            return true;
        }
    }
}
