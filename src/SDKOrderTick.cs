/*
 * Keeps the recharge orders handed to the platform SDK open until the server settles them. The
 * open orders are stored in PlayerPrefs, so an order paid while the game was closed is still
 * checked after the next start. While the main stage runs, OrderTick asks the server about one
 * open order of the current player every checkInterval seconds (CSCheckPay, 20032). Only when the
 * server answers that the order is paid are the goods credited (RechargeSuccessItem, synced with
 * buy_ruby) and the order closed; an order the server reports failed is closed without credit; any
 * other answer leaves it open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;
using Com.Communication;
using NetWork.Layer;
using Grow;

public class SDKOrderTick
{
	/// <summary>SCCheckPay.checkState of an order the server has received the money for.</summary>
	public const string paidState = "success";
	/// <summary>SCCheckPay.checkState of an order that will never be paid.</summary>
	public const string failState = "fail";

	const string cacheKey = "sdk_open_orders";
	const float checkInterval = 10f;

	/// <summary>One open order: the player who placed it and the fields handed to the SDK.</summary>
	class OpenOrder
	{
		public long playerId;
		public Dictionary<string, string> data = new Dictionary<string, string>();

		public long orderId
		{
			get
			{
				string val;
				long id;
				if (data.TryGetValue("orderId", out val) && long.TryParse(val, out id))
				{
					return id;
				}
				return 0;
			}
		}
	}

	static List<OpenOrder> orders = new List<OpenOrder>();
	static float checkTimer = 0;
	static bool checking = false;

	/// <summary>Loads the orders left open by earlier runs.</summary>
	public static void InitOrderData()
	{
		orders.Clear();
		checkTimer = 0;
		checking = false;
		string cache = PlayerPrefs.GetString(cacheKey, string.Empty);
		foreach (string line in cache.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = line.Split('\t');
			OpenOrder order = new OpenOrder();
			if (parts.Length != 2 || !long.TryParse(parts[0], out order.playerId))
			{
				continue;
			}
			foreach (string pair in parts[1].Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int split = pair.IndexOf('=');
				if (split > 0)
				{
					order.data[Uri.UnescapeDataString(pair.Substring(0, split))] = Uri.UnescapeDataString(pair.Substring(split + 1));
				}
			}
			if (order.orderId != 0)
			{
				orders.Add(order);
			}
		}
	}

	/// <summary>Keeps an order handed to the SDK open for the current player.</summary>
	public static void AddOrder(Dictionary<string, string> dict)
	{
		OpenOrder order = new OpenOrder();
		order.playerId = GrowFun.Ins.selfPid;
		order.data = new Dictionary<string, string>(dict);
		if (order.orderId == 0)
		{
			return;
		}
		orders.RemoveAll((o) => o.orderId == order.orderId);
		orders.Add(order);
		SaveOrders();
	}

	/// <summary>Called every fixed step of the main stage.</summary>
	public static void OrderTick(float fixedDeltaTime)
	{
		if (checking || orders.Count == 0)
		{
			return;
		}
		checkTimer += fixedDeltaTime;
		if (checkTimer < checkInterval)
		{
			return;
		}
		checkTimer = 0;

		long selfPid = GrowFun.Ins.selfPid;
		if (!GrowFun.Ins.players.ContainsKey(selfPid))
		{
			return;
		}
		OpenOrder order = orders.Find((o) => o.playerId == selfPid);
		if (order == null)
		{
			return;
		}
		// Checked orders go to the back, so every open order gets its turn.
		orders.Remove(order);
		orders.Add(order);

		CSCheckPay checkPay = new CSCheckPay();
		checkPay.orderid = order.orderId;
		foreach (KeyValuePair<string, string> pair in order.data)
		{
			checkPay.keys.Add(pair.Key);
			checkPay.vals.Add(pair.Value);
		}
		checking = true;
		bool sent = NetManager.Instance.SendHttp(20032, checkPay, (Packet receiveData, bool bSuccess) =>
		{
			SCCheckPay scmsg = bSuccess ? receiveData.kBody as SCCheckPay : null;
			if (scmsg == null || selfPid != GrowFun.Ins.selfPid)
			{
				checking = false;
				return;
			}
			if (scmsg.checkState == paidState)
			{
				Credit(order, scmsg);
			}
			else
			{
				if (scmsg.checkState == failState)
				{
					CloseOrder(order);
				}
				checking = false;
			}
		}, false);
		if (!sent)
		{
			checking = false;
		}
	}

	/// <summary>Credits a paid order; it is closed once the credit is stored on the server.</summary>
	static void Credit(OpenOrder order, SCCheckPay scmsg)
	{
		string rechargeId = scmsg.rechargeItemId;
		if (string.IsNullOrEmpty(rechargeId))
		{
			order.data.TryGetValue("rechargedId", out rechargeId);
		}
		if (string.IsNullOrEmpty(rechargeId) || DictDataManager.Instance.dictRecharge.GetModel(rechargeId) == null)
		{
			Debug.LogWarning("paid order " + order.orderId + " names no known recharge item: " + rechargeId);
			checking = false;
			return;
		}
		CSSyncInstData syncData = new RechargeSuccessItem(rechargeId).OnPaySuccess();
		bool sent = GrowNet.PushSyncInstData(syncData, GrowNet.CSMessageType.buy_ruby, (bool success) =>
		{
			if (success)
			{
				CloseOrder(order);
				UIBoxManager.Instance.CreatePopMessage("充值成功");
			}
			checking = false;
		}, false);
		if (!sent)
		{
			checking = false;
		}
	}

	static void CloseOrder(OpenOrder order)
	{
		orders.Remove(order);
		SaveOrders();
	}

	static void SaveOrders()
	{
		List<string> lines = new List<string>();
		foreach (OpenOrder order in orders)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> pair in order.data)
			{
				pairs.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
			}
			lines.Add(order.playerId + "\t" + string.Join("&", pairs.ToArray()));
		}
		PlayerPrefs.SetString(cacheKey, string.Join("\n", lines.ToArray()));
		PlayerPrefs.Save();
	}
}
