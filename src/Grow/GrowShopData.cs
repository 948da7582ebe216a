/*
 * Tracks one shop type: the latest server shop record, its parsed item and sealed-item lists, and
 * the next refresh time. FreshData must run before NeedAutoUpdate or the cost lookup, since both
 * read the fields it fills.
 */
using System;
using System.Collections.Generic;
using Com.Communication;

namespace Grow
{
	/// <summary>
	/// 某一类商店的工具类
	/// </summary>
	public class GrowShopData
	{
		public int shopType;  //次商店类型
		public DateTime nextFreshTime;  //下次更新时间
		public List<int> currentShopItems;    //当前商店物品
		public List<int> currentSealItems;   //当前被封印的物品

		public PBInstPlayerShop instPlayerShop;  //该商店的完整数据

		public GrowShopData(GrowFullPlayer parentPlayer,int _shopType)
		{
			fullPlayer = parentPlayer;
			shopType = _shopType;
		}

		public GrowFullPlayer fullPlayer{
			get;
			private set;
		}


		/// <summary>
		/// 次商店类型的基础model
		/// </summary>
		/// <value>The type model.</value>
		public DictShopType.Model typeModel
		{
			get{
				return DictDataManager.Instance.dictShopType.GetModel(shopType);
			}
		}

		public DictShopTypeFreshCost.Model currentFreshCostModel
		{
			get
			{
				List<DictShopTypeFreshCost.Model> costs = DictDataManager.Instance.dictShopTypeFreshCost.GetModels(shopType);
				// A refresh count past the end of the cost table clamps to the last row: with 3
				// rows and freshCount 5, row 2 is used.
				if(instPlayerShop.freshCount >= costs.Count)
				{
					return costs[costs.Count-1];
				}
				return costs[instPlayerShop.freshCount];
			}
		}

		/// <summary>
		/// 是否需要进行更新时间检测
		/// </summary>
		/// <value><c>true</c> if need auto update; otherwise, <c>false</c>.</value>
		public bool NeedAutoUpdate
		{
			get
			{
				// An empty item list forces a refresh whatever the time.
				if(currentShopItems.Count == 0)
				{
					return true;
				}

				// A refresh is due once the current server time passes nextFreshTime.
				if(ServerTimerTool.CurrentTime > nextFreshTime)
				{
					return true;
				}
				return false;
			}
		}

		public void FreshData(PBInstPlayerShop data)
		{
			instPlayerShop = data;

			FreshData (instPlayerShop.nextFreshTime, instPlayerShop.currentItems, instPlayerShop.currentSealedItem);
		}

		private void FreshData(long nextTimeData,string shopItemsData,string sealItemsData)
		{
			// The item and seal strings hold '&'-separated ids, each parsed with int.Parse, so a
			// non-numeric entry throws. Both lists are rebuilt from scratch, not appended to.
			nextFreshTime = ServerTimerTool.Java2CSTime (nextTimeData);
			string[] items = CommonUtil.GetSplitString(shopItemsData, '&', StringSplitOptions.RemoveEmptyEntries);
			currentShopItems = new List<int> ();
			for(int i=0;i<items.Length; i++)
			{
				currentShopItems.Add (int.Parse (items [i]));
			}

			string[] seals = CommonUtil.GetSplitString(sealItemsData, '&', StringSplitOptions.RemoveEmptyEntries);
			currentSealItems = new List<int> ();
			for(int i=0;i<seals.Length; i++)
			{
				currentSealItems.Add (int.Parse (seals [i]));
			}
		}
	}
}
