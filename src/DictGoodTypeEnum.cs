/// <summary>
/// Item categories numbered 0 to 12 without gaps, so MAX_COUNT is 13 and can size arrays indexed by
/// category.
/// </summary>
public enum DictGoodTypeEnum
{
	daoju=0,        // 道具
	baoxiang=1,     // 宝箱类道具
	renwu=2,        // 任务道具
	zhizuojuan=3,   // 制作卷
	suipian=4,      // 碎片
	yaoshui=5,      // 药水
	flower=6,       // 花
	equip_suipian=7,// 装备碎片
	girl_suipian       = 8,// 女侠碎片
	zhujiao_yaoshui = 9,// 主角药水（主角进阶材料）
	dongfu_shuji = 10,  // 洞府书籍
	baoshi       = 11,  // 宝石（叫侠义项链宝石）
	baoxiang_select = 12,// 宝箱可选物品
	MAX_COUNT
}
