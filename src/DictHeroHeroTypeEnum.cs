// 少侠种类
public enum DictHeroHeroTypeEnum
{
    /// <summary>
    /// Starts at 1, so MAX_COUNT is 5 and 0 is unused.
    /// </summary>
    jingu = 1,// 金钟罩
    shenfa = 2,// 身法
    neili = 3,// 内力
    daddy = 4,
    MAX_COUNT
}
