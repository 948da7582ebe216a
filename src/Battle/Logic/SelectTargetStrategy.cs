/*
 * How a skill picks its targets (DictHeroSkill.Model.SelectStrategy); BattleLogicHero.GetTargets
 * turns each value into a SelectManager query.
 */
namespace Battle.Logic
{
    public enum SelectTargetStrategy
    {
        FIRST = 0,
        ALL = 1,
        FRONT_ROW = 2,
        MIDDLE_ROW = 3,
        BACK_ROW = 4,
        RANDOM2_FIRST = 5,
        RANDOM3_FIRST = 6,
        RANDOM1 = 7,
        RANDOM2 = 8,
        RANDOM3 = 9,
        LINE_COLLUM = 10,
        CENTER_FRONT_ROW = 11,
        NOT_FIRST_RANDOM = 12,
        MIN_HP = 13,
        MIN_ATTACK = 14,
        MIN_HP_PERCENT = 15,
        SAME_AS_LAST = 16,
    }
}
