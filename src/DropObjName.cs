/// <summary>
/// Good ids (DictGood) of the cave-dwelling pills that MainDongFuSubPage shows as possible drops.
/// </summary>
public static class DropObjName
{
	public const string dongfu_danyao1 = "dongfu_danyao1";
	public const string dongfu_danyao2 = "dongfu_danyao2";
	public const string dongfu_danyao3 = "dongfu_danyao3";
	public const string dongfu_danyao4 = "dongfu_danyao4";
}
