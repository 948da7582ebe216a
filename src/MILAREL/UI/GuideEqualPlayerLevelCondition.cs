/*
 * Passes only when the player's level equals "playerLevel" exactly.
 */
using Grow;

namespace MILAREL.UI
{
    public class GuideEqualPlayerLevelCondition : GuideExeCondition
    {
        public override bool CheckCondition()
        {
            int pl = int.Parse(vals["playerLevel"]);
            return GrowFun.Ins.growFullPlayer.playerLev == pl;
        }
    }
}
