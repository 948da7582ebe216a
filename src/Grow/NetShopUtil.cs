/*
 * Rerolls a shop's item list and syncs it. RandomShopList draws item ids from the shop type's
 * table rows. SyncRandomShopList packs them into a cloned shop record with a new refresh deadline,
 * charges the refresh cost only for manual refreshes, and pushes the result.
 */
using Com.Communication;
using NetWork.Layer;
using System;
using System.Collections.Generic;
namespace Grow
{
    public class NetShopUtil
    {


        public static List<int> RandomShopList(GrowShopData growShopData)
        {
            List<DictShopNormal.Model>  models = DictDataManager.Instance.dictShopNormal.GetModels(growShopData.shopType);

            List<int> currentigList = new List<int>();
            // Draws min(6, models.Count) ids, and a repeated id is discarded and drawn again. With
            // 4 models of distinct ids, all 4 come back in random order.
            for (int i = 0; i < 6 && i < models.Count; i++)
            {
                int randomid = -1;
                while (randomid < 0)
                {
                    int index = GrowFun.Ins.randomUtil.Range(0, models.Count);
                    randomid = models[index].id;
                    if (currentigList.Contains(randomid))
                    {
                        randomid = -1;
                    }
                }
                currentigList.Add(randomid);
            }
            return currentigList;
        }


        public static void SyncRandomShopList(GrowShopData growShopData, Action<bool> successCallBack,bool auto)
        {

            List<int> currentigList = NetShopUtil.RandomShopList(growShopData);

            UpdateData updateData = new UpdateData();
            // Edits a deep copy, so the cached shop record is not changed here.
            PBInstPlayerShop newInstPlayerShop = ProtoBuf.Serializer.DeepClone(growShopData.instPlayerShop);
            // The next refresh is the current server time plus autoFreshTime hours, converted
            // through Cs2JavaTime.
            DateTime time = ServerTimerTool.CurrentTime.Add(new TimeSpan(growShopData.typeModel.autoFreshTime, 0, 0));
            newInstPlayerShop.nextFreshTime = ServerTimerTool.Cs2JavaTime(time);
            // Ids are stored through CommonUtil.CombineList with '&' as the separator, and any
            // sealed item is cleared.
            newInstPlayerShop.currentItems = CommonUtil.CombineList(currentigList, '&');
            newInstPlayerShop.currentSealedItem = string.Empty;

            DictShopTypeFreshCost.Model currentFreshCostModel = growShopData.currentFreshCostModel;
            CSSyncInstData msg;
            // A manual refresh subtracts the cost in the huobi currency, increments freshCount on
            // the copy and adds 1 to shop_fresh_count. An automatic refresh sends only the shop
            // record.
            if (!auto)
            {
                updateData.Add(DictConst.ClassId_player, currentFreshCostModel.huobi, String.Empty, -currentFreshCostModel.cost);
                msg = updateData.ToNetData();
                newInstPlayerShop.freshCount += 1;
                GrowNet.AddPlayerPropCount(msg, GrowConst.shop_fresh_count, 1);
            }
            else
                msg = new CSSyncInstData();

            msg.updateInstPlayerShops.Add(newInstPlayerShop);

            GrowNet.PushSyncInstData(msg, GrowNet.CSMessageType.shop_shuaxin_items, (success) =>
            {
                if (success)
                {
                    // successCallBack runs only on success and is not null-checked.
                    successCallBack(success);
                }
            }, true);
        }
    }
}
