/*
 * Chooses a shop counter by prop_id and compares it with obj_num, daily or total depending on
 * task_type. progressNum records the count compared.
 */
namespace Grow
{
    public class ShopCondition : BaseCheckCondition
    {
        public ShopCondition()
        {

        }

        public override bool CheckCondition()
        {
            GrowPlayerProp growPlayerProp = null;
            // Only "shop_fresh_count" and "shop_buy_count" select a counter.
            switch (modelData.prop_id)
            {
                case "shop_fresh_count":
                    growPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["shop_fresh_count"];
                    break;
                case "shop_buy_count":
                    growPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps["shop_buy_count"];
                    break;
            }

            // Any other prop_id returns false here without touching progressNum.
            if (growPlayerProp == null)
                return false;

            // Exactly "day" selects the daily count; every other task_type uses the total.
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
