/// <summary>
/// Player prop keys as strings (keys of GrowFullPlayer.instPlayerProps, prop names of drops),
/// taken from DictPlayerPropEnum.
/// </summary>
public static class PlayerPropName
{
	public const string coin = nameof(DictPlayerPropEnum.coin);
	public const string ruby = nameof(DictPlayerPropEnum.ruby);
	public const string xiuwei_val = nameof(DictPlayerPropEnum.xiuwei_val);
	public const string yueli_val = nameof(DictPlayerPropEnum.yueli_val);
	public const string wencai_val = nameof(DictPlayerPropEnum.wencai_val);
	public const string dongfu_canwu_info = nameof(DictPlayerPropEnum.dongfu_canwu_info);
}
