/// <summary>
/// Keys for player stats and counters: currencies, sect standing and resources, daily or lifetime
/// action counts, current selections and lists. Most keys run from 1 to 87, and 0 and 32 are
/// unused. menpai_boss_coin is written out of order as 1310. Because MAX_COUNT follows
/// pvp_buy_battle_count, it is 88 and lies below that key, so a loop or array bounded by MAX_COUNT
/// leaves menpai_boss_coin out. Since 0 has no key, an unset field of this type holds no valid
/// stat. Some keys hold numbers and others hold lists or encoded strings, as the entry comments
/// note.
/// </summary>
public enum DictPlayerPropEnum
{
	coin=1,                // 金币
	ruby=2,                // 许愿币
		skill_point=3,         // 技能点
		equip_val=4,           // 装备历练
		exp=5,                 // 经验
		hero_val=6,            // 少侠酒
		girl_val=7,            // 神女酒
		xiuwei_val=8,
		yueli_val=9,
		wencai_val=10,
		menpai_id=11,          // 门派
		menpai_weiwang=12,     // 门派威望
		menpai_gongxian=13,    // 门派贡献
		menpai_boss_coin=1310,   // 贡金（门派boss副本奖励货币）
		menpai_jiyuan_val=14,  // 门派寄愿值
		menpai_jiyuan_id_list=15,// 门派寄愿id列表（已经完成的寄愿id列表）
		menpai_diwei=16,         // 门派地位
		menpai_shiwu_id=17,      // 门派侍务ID
		menpai_shiwu_start_time=18,//门派侍务开始时间
		menpai_shumu=19,         // 术木
		menpai_kuang=20,         // 丹砂
		menpai_shui=21,          // 聚灵露
		menpai_fenyao_count=22,  // 宗门分药次数
		menpai_cuiqu_count=23,   // 宗门萃取材料次数
		menpai_caiyao_count=24,  // 宗门采药次数
		menpai_xunluo_count=25,  // 宗门寻络次数
		mingsheng_val=26,        // 名声
		player_zhaomu_count=27,  // 招募次数
		hero_level_up_count=28, // 少侠升级次数
		hero_star_up_count=29,  // 少侠升星次数
		equip_star_up_count=30, // 装备精炼次数
		hero_skill_up_count=31, // 少侠技能升级次数
		player_share_count = 33,  // 玩家分享次数
		player_login_count = 34,// 累计登录次数
		sign_count=35,             // 累计签到的次数
		normal_copy_count=36,
	boss_copy_count=37,
	tianyuan_copy_count=38,
	equip_level_up_count=39,
	current_save_build_equip_id=40,
	shuangxiu_count=41, // 双修
	coin_copy_count=42,
	exp_copy_count=43,
	ruby_copy_count=44,
	flower_copy_count=45,
	hero_collection_copy_count=46,
	girl_collection_copy_count=47,
	worldboss_copy_count=48,  //世界BOSS
	ride_copy_count=49,//坐骑副本
	current_select_hero_collection_copy_id=50, // 选择少侠收集副本ID
	current_hero_collection_copy_ids=51, // 当前少侠收集副本IDs
	send_flower_count=52, // 送花次数
	shop_fresh_count=53,  // 商店刷新次数
	shop_buy_count=54,    // 商店购买次数
	dongfu_canwu_info=55, //玩家收藏书籍ID
	dongfu_had_canwu_ids=56, // 玩家已经收藏的书籍IDs
	dongfu_player_rumeng_year=57, // 玩家入门年份
	zongmenfuli_count=58, // 宗门福利次数
	last_interation_time=59,// 最后一次活跃时间
	kill_enmey_count=60,  // 杀敌人次(MVP)
	resolve_equip_count=61,  // 回收装备的次数
	resolve_girl_count=62,  // 回收美女的次数
	resolve_hero_count=63,   // 回收少侠的次数
	resolve_equip_chip_count=64,// 回收装备碎片的次数
	resolve_girl_chip_count=65,  // 回收美女碎片的次数
	resolve_hero_chip_count=66,  // 回收少侠碎片的次数
	build_equip_count=67,    // 打造装备的次数
	player_select_hero_attribute_id=68,// 玩家选择修改的少侠属性ID
	player_select_hero_jiyuan_id=69,// 玩家选择的少侠属性寄愿ID
	player_select_hero_image_id=70, // 玩家选择修改的少侠形象ID
	question_ok_count=71,           // 答题正确次数（累计奖励会用到）
	question_index=72,              // 答题题目（累计奖励会用到）
	question_id = 73,                // 答题ID
	huiyuan_val = 74,             // 会员修为
	recharged_item_list = 75,     // 已经充值列表

	buy_coin_count = 76, // 每日日限购中的购买金币次数
	world_boss_battle_list = 77,  // 世界BOSS出战列表
	world_boss_buy_count = 78,    // 世界BOSS购买次数
	tianji_boss_battle_list = 79,  // 天机BOSS出战列表
	tianji_hero_array = 80,  //天机1到10个阵形哪个英雄安排在哪个位置 数据结构：阵型ID_英雄ID;阵型ID_英雄ID
	reset_tainji_boss_count = 81, //天机boss重置次数
	shilian_copy_count = 82, // 试炼副本次数
	current_equip_chenghao_id=83, // 已戴装备称号ID
	active_chenghao_list=84,      // 已经激活的成就列表 id1,id2
	yueka_dead_day=85, // 月卡到期的天数
	pvp_battle_count = 86, // 武林斗技次数
	pvp_buy_battle_count = 87, // 武林斗技购买次数
	MAX_COUNT
}
