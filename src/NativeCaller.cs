/*
 * The game's bridge to the platform SDK (the native plug-in, PlatformSdk). Device info is read at
 * start, push is registered on the login page, the store products of the recharge table are asked
 * for on entering the main stage, and a recharge order is handed to the SDK to pay. The order is
 * also kept open in SDKOrderTick, which credits it only after the server says it is paid.
 */
using System.Collections.Generic;

public static class NativeCaller
{
	public static void loadDeviceInfo()
	{
		PlatformSdk.LoadDeviceInfo();
	}

	public static void RegisterPush()
	{
		PlatformSdk.RegisterPush();
	}

	/// <summary>Asks the store about every product of the recharge table (their platform ids).</summary>
	public static void requestProducts()
	{
		List<string> productIds = new List<string>();
		foreach (DictRecharge.Model model in DictDataManager.Instance.dictRecharge.getList())
		{
			if (!string.IsNullOrEmpty(model.pingtai_id) && !productIds.Contains(model.pingtai_id))
			{
				productIds.Add(model.pingtai_id);
			}
		}
		PlatformSdk.RequestProducts(productIds.ToArray());
	}

	/// <summary>
	/// Pays an order on the channel. dict holds rechargedId, pingtai_id, Product_Count and orderId
	/// (RechargeRubyPage.BeginPay).
	/// </summary>
	public static void sdkPay(Dictionary<string, string> dict, string channelId)
	{
		SDKOrderTick.AddOrder(dict);

		List<string> fields = new List<string>();
		foreach (KeyValuePair<string, string> pair in dict)
		{
			fields.Add(pair.Key + "=" + pair.Value);
		}
		PlatformSdk.Pay(channelId, fields.ToArray());
	}
}
