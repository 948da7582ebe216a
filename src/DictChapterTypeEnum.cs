/// <summary>
/// Kinds of chapters and battle modes, numbered 0 to 17 without gaps. MAX_COUNT therefore equals 18
/// and can size arrays indexed by chapter type.
/// </summary>
public enum DictChapterTypeEnum
{
	normal=0,       // 普通之魂魄-金蝉
	tianyuan = 1,   // 通天塔-您做安宁
	coin_feiqi = 2, // 妖阵-愤怒的菜鸡
	exp_feiqi = 3,  // 大抢劫-奶牛特工
	ruby_feiqi = 4, // 福利篇-国宝泼猫
	flower_feiqi = 5,// 八卦-巨人脚掌
	hero_collection = 6,// 斩妖-巨人颈椎
	school_harry = 7,   // 除魔-巨人下颚
	ride_harry = 8,     // 海战-巨人臂膀
	girl_collection = 9,// 御姐-巨人胸肌
	normal_pata = 10,   // 普通难度BOSS（图鉴副本）
	normal_battle = 11, // 中等难度副本
	world_boss = 12,    // 怒斩-妖界BOSS
	tianji_boss=13,     // 天机-王级乐器
	shilian=14,         // 试练场
	qiecuo = 15,        // 切磋
	pvp=16,             // 武林斗技
	menpai_boss=17,     // 帮派排行榜
	MAX_COUNT
}
