namespace Grow
{
    public class PlayerLoginEveryDayCondition : BaseCheckCondition
    {
        public PlayerLoginEveryDayCondition()
        {

        }

        public override bool CheckCondition()
        {
            // The indexer needs the "player_login_count" entry to exist.
            GrowPlayerProp growPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["player_login_count"];
            // Only the exact value "day" uses the daily count; any other task_type uses the total
            // count. For example, obj_num 3 with dayliCount 3 passes.
            if (modelData.task_type == "day")
            {
                progressNum = growPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= growPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = growPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= growPlayerProp.instPlayerProp.totalCount;
            }
        }
    }
}
