/// <summary>
/// Formation kinds passed to SetFormationPage as "formationType"; the numbers are those of
/// FormationExchangeType (Normal, Tianji, Guaji).
/// </summary>
public enum DictFormationTypeEnum
{
	normal = 0,
	tianji_boss = 1,
	guaji = 2,
}
