/*
 * Lists the recharge products and starts payment. FreshUI rebuilds one pooled entry per dictionary
 * product, each wired to OnBuy. OnBuy asks the server for payment data, and BeginPay hands it to
 * the native SDK. The list is rebuilt when a page covering this one is removed, so bonus rewards
 * follow the player's current recharged list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using MILAREL.UI;
using DG.Tweening;
using Com.Communication;
using NetWork.Layer;
using Grow;
using NetWork;

public class RechargeRubyPage : UIPage {

    /// <summary>
    /// 充值物品
    /// </summary>
    public RechargeItemDetailComponent rechargeItemPrefab;

    /// <summary>
    /// 格子
    /// </summary>
    public GridLayoutGroup grid;

    /// <summary>
    /// vip
    /// </summary>
    public GameObject vipPageBtn;

    private static UGUIEventListener.VoidDelegate xd;

    private UIItemPoolCtrl<RechargeItemDetailComponent> pool = new UIItemPoolCtrl<RechargeItemDetailComponent>();
    #region lift circle

    public override void DoLoad()
    {
        rechargeItemPrefab.gameObject.SetActive(false);
        UGUIEventListener.Get(vipPageBtn).onClick = (go) =>
        {
            UIPageManager.Instance.OpenPage("VipPage", string.Empty);
        };
    }

    protected override void DoOpen()
    {
        FreshUI();
    }

    private void FreshUI()
    {
        ClearUI();
        List<DictRecharge.Model> rechargeData = DictDataManager.Instance.dictRecharge.getList();
        foreach (var item in rechargeData)
        {
            RechargeItemDetailComponent taskItem = pool.GetTaskItem(grid, rechargeItemPrefab);
            taskItem.FreshUI(item.id, OnBuy);
        }
        grid.SetGridAdaption( pool.index, false);
    }

    private void ClearUI()
    {
        // Each entry's callback and id are cleared before the pool hides it, so a hidden entry's
        // button no longer reaches OnBuy.
        foreach (var item in pool.items)
        {
            item.ClearUI();
        }
        pool.Hide();
    }

    private void OnBuy(string rechargeId)
    {
        CSGetPayItemData gm = new CSGetPayItemData();
        gm.rechargeItemId = rechargeId;
        // Only a successful reply leads to payment; a failed request ends here without a message.
        NetManager.Instance.SendHttp(20022, gm, delegate (Packet receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                SCGetPayItemData payData = receiveData.kBody as SCGetPayItemData;
                BeginPay(payData);
            }
        });
    }

    private void BeginPay(SCGetPayItemData msg)
    {
        // The SDK receives the game product id, the platform product id and count from the
        // dictionary, and the server's order id as text.
        Dictionary<string, string> dict = new Dictionary<string, string>();
        DictRecharge.Model dicRechargeModel = DictDataManager.Instance.dictRecharge.GetModel(msg.rechargeItemId);
        /// 物品的游戏id
        dict["rechargedId"] = msg.rechargeItemId;

        ///物品的平台id
        dict["pingtai_id"] = dicRechargeModel.pingtai_id;

        ///购买数量
        dict["Product_Count"] = dicRechargeModel.pingtai_num;

        ///订单id
        dict["orderId"] = msg.orderid.ToString();

        NativeCaller.sdkPay(dict, ChannelTool.GetChannelId());

    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        FreshUI();
    }

    protected override void DoClose()
    {
        ClearUI();
    }
    #endregion
}
