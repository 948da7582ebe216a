/*
 * Which side a skill aims at (DictHeroSkill.Model.target): the caster only, the enemy side, or
 * (FRIEND, any value but SELF and ENMEY) the caster's own side.
 */
namespace Battle.Logic
{
    public enum SelectTargetType
    {
        SELF = 0,
        ENMEY = 1,
        FRIEND = 2,
    }
}
