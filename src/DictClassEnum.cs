/// <summary>
/// Categories of game dictionary data, one for each table or system: player, heroes, goods,
/// dungeons, shops, PVP, tasks, world bosses, mounts and more. Values run from 0 to 72 without
/// gaps, so MAX_COUNT comes out as 73 and equals the number of categories. That lets it size an
/// array indexed by category. Every other value is written out, so entries keep their numbers if
/// reordered. MAX_COUNT, however, follows whatever entry comes last, so a new entry must go just
/// before it and take the next number, 73, for the count to stay right.
/// </summary>
public enum DictClassEnum
{
	Player = 0,//玩家
	Hero = 1,//英雄
	Goods = 2,//商品
	Fuben = 3,//副本
	DTime = 4,//商城限时购
	CopyLev = 5,//副本章节限制
	Skill = 6,//技能
	Buff  = 7,//buff
	Projectile = 8,
	BigCopy = 9,//大小章节关系
	Shop = 10,//商店
	EquipCopy=11,//装备副本
	GOLDCOPY=12,//金币副本
	Week=13,//周限时
	BlackMarket=14,//杂货店
	GoblinShop=15,//地精商店
	YZShop=16,//妖族商店
	PVPShop=17,//PVP商店
	VipOpenFunction=18,//VIP解锁功能
	PVP=19,//PVP排行榜奖励
	EliteCopy = 20,//精英副本
	LongCopy = 21,//龙印之章副本
	NormalCopy = 22,//普通副本
	Sex = 23,//性别
	Mineral = 24,//宗门矿坑
	Share = 25,//分享
	WorldBoss = 26,//世界BOSS
	WorldBossShop = 27,//世界BOSS商店
	WLShop = 28,//武林商店
	WLDH = 29,//兑换武林令
	ActivityTime = 30,//活动时间
	Breakthrough = 31,//英雄突破
	Exclusive=32,//专属武功
	Mysteries=33,//奥秘武学
	ZhenRong=34,//十大阵容
	BreakthroughShop=35,//英雄突破商店
	MysteriesShop=36,//奥秘武功商店
	QieCuo=37,//切磋
	Friend=38,//好友
	SuperPrize = 39,//超值道具
	VipShop = 40,//商城道具
	JieBaQiChe = 41,//劫霸柒车
	DiaoJinBi = 42,//吊金毕旺财
	DuoBiHuanJing = 43,//噩梦抠逼
	QYQIECUO = 44,//切磋分页
	Login = 45,//累计登录
	Gamble = 46,//注目领奖
	HeroTask = 47,//少侠养成
	OBSTRUCTION = 48,//阻止顿之墙
	Battleing = 49,//战力排行榜奖励
	YANJIANG_COPY=50,//演示副本
	HERO_SHOP=51,//英雄商店
	Equip_shop=52,//装备神匠商店
    Supplication=53,//天机算
    Pvp1v1 = 54,//1v1
    ChatTask = 55,//聊天任务
    XingzhenTask = 56,//襄阳任务
    UnionTask = 57,//商会任务
    GROUP_SHOP=58,//联盟商店
    UNION_BOSS_BATTLE = 59,//联盟BOSS
    NEW_GPS = 60,//新建战力统计器
    Star_Array=61,//星阵
    NEW_TITLE=62,//成就
    ConsumeTask = 63,//消费任务
    RechargeTask = 64,//充值任务
    Page = 65,//界面记录
    EnHanceWorldBoss=66,//新版世界BOSS
	HERO_Lottery=67,
    Exclusive_Lottery=68,//专属褒奖
    RideCustume = 69,//武侠
    Ride = 70,//坐骑
	MultiplayerCopy=71,
	BiographyCopy=72,//传记副本
	MAX_COUNT
}
