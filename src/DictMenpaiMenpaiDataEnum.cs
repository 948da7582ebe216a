/// <summary>
/// Sects a player can belong to, numbered 0 to 39 without gaps, so MAX_COUNT is 40 and equals the
/// number of sects. jianghu takes 0, which is also the default value of an unset field of this
/// type.
/// </summary>
public enum DictMenpaiMenpaiDataEnum
{
	jianghu=0,// 江湖
	fahun=1,// 法魂派
	guimen=2,// 鬼门
	qingxin=3,// 清心派
	shaolin=4,// 少林
	taixu=5,// 太虚派
	yujian=6,// 御剑
	yuedao=7,// 月刀派
	chaoting=8,// 朝廷
	qiaomufang=9,// 巧木坊
	zhemeijiange=10,// 折梅剑格
	donghuanjianpai=11,// 东幻剑派
	tiandaozong=12,// 天刀宗
	guigu=13,// 鬼谷
	guyuemen=14,// 姑岳门
	fahuasi=15,// 发话寺
	shushanpai=16,// 蜀山派
	piaomiaoge=17,// 縹渺阁
	yaowangzong=18,// 药王宗
	xuanyuanmen=19,// 轩辕门
	kunlunpai=20,// 昆仑派
	shuangxiumen=21,// 霜袖门
	qionghuapai=22,// 琼花派
	baiyuejiao=23,// 白月教
	chunyangong=24,// 纯阳宫
	erengu=25,// 恶人谷
	qingyunmen=26,// 青云门
	butianjiao=27,// 补天教
	tianyahaige=28,// 天涯海阁
	jubaoge=29,// 聚宝阁
	dadaozong=30,// 大刀宗
	qingmuge = 31,//青木格
    donghailonggong=32,// 东海龙宫
	gumogong=33,// 古魔宫
	jiukumen=34,// 九库门
	hongliange=35,// 洪耀阁
	liudaozong=36,// 六刀宗
	yunmenjianpai=37,// 云门剑派
	huangquanzong=38,// 荒泉宗
	qingmen=39,// 青门
	MAX_COUNT
}
