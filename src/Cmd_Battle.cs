using Com.Communication;

/// <summary>
/// Message ids of the battle stage; the values are OpDefine's.
/// </summary>
public static class Cmd_Battle
{
	/// <summary>CSLastInteration: offline battles since the last interaction.</summary>
	public const int Case20014 = OpDefine.CSLastInteration;
}
