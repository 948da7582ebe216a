/// <summary>
/// Hero quality steps (DictHeroHero.Model.qulity). From legend on a hero can no longer be used up as
/// material (HeroCostCtrl), like girls of quality 10 in GirlCostCtrl.
/// </summary>
public enum HeroQulityEnum
{
	legend = 10,
}
