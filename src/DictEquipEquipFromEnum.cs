// 装备副本表
public enum DictEquipEquipFromEnum
{
	copy=0,      // 副本
	compound=1,  // 合成
	build=2,     // 打造
	advance=3,   // 进阶
	equip_val=4, // 历练
	zahuopu_shop=5,// 杂货铺商店购买
	equip_val_shop=6,// 投入商店购买
	qiaomufang=7,// 巧木坊购买
	/// <summary>
	/// Values 0 to 7 have no gaps, so MAX_COUNT is 8, the number of sources.
	/// </summary>
	MAX_COUNT
}
