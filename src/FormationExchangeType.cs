/// <summary>
/// Formation kinds with the implicit values 0, 1 and 2; Normal is the default.
/// </summary>
public enum FormationExchangeType
{
	Normal, // 普通的
	Tianji, // 天机阵容
	Guaji,  // 挂机阵容
}
