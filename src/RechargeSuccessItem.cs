/*
 * Builds the rewards for a completed recharge, looking up the recharge model by id in the recharge
 * dictionary. GetUpdateData returns the model's ruby and huiyuan_val amounts, plus send_rewards
 * drops only when the id is not yet in the player's recharged_item_list. OnPaySuccess builds the
 * network sync for the same purchase. On a first purchase it doubles both amounts, adds the drops
 * and appends the id to the recharged_item_list prop. Both methods read the recharged list from
 * GrowFun.Ins, so the result depends on that shared player state at call time.
 */
using UnityEngine;
using Grow;
using Com.Communication;
using ProtoBuf;

public class RechargeSuccessItem
{
    string rechargeId;
    public RechargeSuccessItem(string _rechargeId)
    {
        rechargeId = _rechargeId;
    }

    public UpdateData GetUpdateData()
    {
        var recharge = DictDataManager.Instance.dictRecharge.GetModel(rechargeId);
        var updateData = new UpdateData();
        updateData.AddPlayerPropVal("ruby", recharge.ruby);
        updateData.AddPlayerPropCount("huiyuan_val", recharge.huiyuan_val);
        // An id already in recharged_item_list gets only the currency amounts. Amounts here are
        // never doubled, unlike the first-purchase branch of OnPaySuccess.
        if (GrowFun.Ins.growFullPlayer.growSimplePlayer.recharged_item_list.Contains(rechargeId))
        {

        }
        else
        {
            var drops = CommonDataUtil.ConvertRewardsToDropData(recharge.send_rewards);
            updateData.AddDrops(drops);
        }

        return updateData;
    }

    public CSSyncInstData OnPaySuccess()
    {
        var recharge = DictDataManager.Instance.dictRecharge.GetModel(rechargeId);
        var updateData = new UpdateData();
        CSSyncInstData csSyncInstData = null;
        // The same membership test as GetUpdateData decides between repeat and first purchase.
        if (GrowFun.Ins.growFullPlayer.growSimplePlayer.recharged_item_list.Contains(rechargeId))
        {
            // 重复充值
            updateData.AddPlayerPropVal("ruby", recharge.ruby);
            updateData.AddPlayerPropCount("huiyuan_val", recharge.huiyuan_val);
            csSyncInstData = updateData.ToNetData();
        }
        else
        {
            // 首充2倍
            updateData.AddPlayerPropVal("ruby", recharge.ruby * 2);
            updateData.AddPlayerPropCount("huiyuan_val", recharge.huiyuan_val * 2);
            var drops = CommonDataUtil.ConvertRewardsToDropData(recharge.send_rewards);
            updateData.AddDrops(drops);
            csSyncInstData = updateData.ToNetData();

            // The cached prop is DeepCloned so that appending the id changes only the outgoing
            // value. Example: propVal "3#5" with rechargeId "7" becomes "3#5#7"; an empty propVal
            // becomes "#7".
            var prop = GrowFun.Ins.growFullPlayer.instPlayerProps["recharged_item_list"];
            var instPlayerProp = Serializer.DeepClone(prop.instPlayerProp);
            instPlayerProp.propVal = instPlayerProp.propVal + '#' + rechargeId;
            csSyncInstData.updateInstPlayerProps.Add(instPlayerProp);
        }
        

        // For id "7" the yueka_dead_day long prop is written into the same sync data with a fixed
        // value, on both first and repeat purchases.
        if (rechargeId.Equals("7"))
        {
            var deadDay = GrowFun.Ins.growFullPlayer.GetLongPropValByPropEnum("yueka_dead_day");
            GrowNet.SetPlayerLongPropVal(csSyncInstData, "yueka_dead_day", 3650000L);
        }

        return csSyncInstData;

    }
}
