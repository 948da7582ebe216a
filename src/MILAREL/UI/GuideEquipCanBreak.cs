/*
 * Reads the hero's equipment and returns its breakUpTip flag.
 */
using Grow;

namespace MILAREL.UI
{
    public class GuideEquipCanBreak : GuideExeCondition
    {
        public override bool CheckCondition()
        {
            string heroId = vals["heroId"];
            string equipId = vals["equipId"];
            GrowHero growHero = GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
            // A missing hero or equipment makes the check fail rather than throw.
            if (growHero == null)
                return false;
            GrowEquip equip = growHero.GetEquipEquip(equipId);
            if (equip == null)
                return false;
            return equip.breakUpTip;
        }
    }
}
