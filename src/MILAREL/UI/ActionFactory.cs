/*
 * Maps an action type string to a new action instance; sub_type is accepted but ignored.
 */
using System.Collections.Generic;
namespace MILAREL.UI
{
    public class ActionFactory
    {
        private static Dictionary<string, int> nm;

        /// <summary>
        /// Matching is exact and case-sensitive, so "blackAni" creates GuideBlackAniAction but
        /// "blackani" does not. The default branch covers "empty_action" and unknown types. It
        /// returns a plain EngineExeAction, which finishes as soon as it starts. Each call builds a
        /// fresh instance, so no state is shared between steps.
        /// </summary>
        public static EngineExeAction GetAction(string type, string sub_type = "")
        {
            switch (type)
            {
                case "dianji_yemian_anniu_path":
                    return new GuideAnniuButtonPathAction();
                case "guanbi_guide_yemian":
                    return new GuideCloseGuideUIAction();
                case "delay_time":
                    return new TimeDelayGuideAction();
                case "obstruct_box":
                    return new GuideObstructAction();
                case "battle_chapter_over":
                    return new BattleChapterOverAction();
                case "set_page_data":
                    return new GuideSetUIDataAction();
                case "say_word":
                    return new GuideSayWordAction();
                case "dakai_page":
                    return new GuideOpenPageAction();
                case "open_notice":
                    return new GuideOpenNoticeAction();
                case "free_guide":
                    return new GuideOpenPageFreeAction();
                case "blackAni":
                    return new GuideBlackAniAction();
                case "guidenextStepAction":
                    return new GuideNextStepPageAction();
                case "pop_tip":
                    return new GuidePopTipAction();
                case "empty_action":
                default:
                    return new EngineExeAction();
            }
        }
    }
}
