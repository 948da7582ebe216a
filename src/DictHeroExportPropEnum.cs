// 英雄表导出属性类型
public enum DictHeroExportPropEnum
{
	/// <summary>
	/// Values start at 1, so MAX_COUNT is 32 and an array sized by it leaves index 0 unused.
	/// </summary>
	DMG=1,        // 输出伤害（最小、最大）
	ADDHP=2,      // 增加生命
	DEF=3,        // 防御（减伤）根据攻击伤害大小根据百分比比率减免伤害，伤害越大只让减免量越大
	ATK=4,        // 攻击
		
	SHEN_FA=5,    // 身法 10->1%
	NEI_LI=6,     // 内力 10->1%
	SHAN_BI=7,    // 闪避 10->1% 
	JING_ZHI=8,   // 精致 10->1%

	HpMax=9,      // HP表现型固定数值（不是实际HPmax, 0~1000）
	HpMaxPercent=10,// HP表现型百分比（不是实际HPmax, 0%~100%）

	CritRadio=11,     // 暴击几率 最小5% 0%~100%
	CritDamagePercent=12,// 暴击伤害最小100% 100%~(基础伤害). 所有暴击按此倍率作惩罚
	/// <summary>
	/// Values 13 to 18 are status effects and 20 to 25 are the matching resistances, listed in a
	/// different order, so effect and resistance are not a fixed offset apart.
	/// </summary>
	Xuanyun=13,//眩晕属性
	HunShui=14,//昏睡属性
	Fengyin=15,//封印属性
	Meihuo=16,//魅惑属性
	JinFa=17,//禁法属性
	XuRuo=18,//虚弱属性
	JinguKangxing=19,//筋骨抗性（旧属性）
	XunyunKangxing=20,//眩晕抗性
	HunshuiKangxing=21,//昏睡抗性
	XuruoKangxing=22,//虚弱抗性
	MeihuoKangxing=23,//魅惑抗性
	JinfaKangxing=24,//禁法抗性
	FengyinKangxing=25,//封印抗性
	XIXUE=26,
	MISS=27,
	CLOAKING=28,
	RENSHUBIAOJI=29,
	ATK_SPEED=30,
	XIXUE_Factor=31,

	MAX_COUNT
}
