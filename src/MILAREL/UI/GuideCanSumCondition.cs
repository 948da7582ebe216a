/*
 * Passes only when the player does not own the hero and GrowHero.CanSummon allows summoning it; an
 * owned hero fails.
 */
using Grow;

namespace MILAREL.UI
{
    public class GuideCanSumCondition : GuideExeCondition
    {
        public override bool CheckCondition()
        {
            string heroId = vals["heroId"];
           
            bool can = false;
            if (GrowFun.Ins.growFullPlayer.GetGrowHero(heroId) == null)
                return GrowHero.CanSummon(heroId);
            return can;
        }
    }
}
