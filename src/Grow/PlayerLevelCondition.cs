/*
 * Passes when the player's level reaches obj_num; progressNum shows the current level.
 */
namespace Grow
{
    public class PlayerLevelCondition : BaseCheckCondition
    {
        public PlayerLevelCondition()
        {

        }

        public override bool CheckCondition()
        {
            progressNum = GrowFun.Ins.growFullPlayer.playerLev;
            return progressNum >= modelData.obj_num;
        }
    }
}
