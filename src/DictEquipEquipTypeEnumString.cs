/// <summary>
/// Equip slot types as they appear in the tables; vlas is indexed like DictEquipEquipTypeEnum.
/// </summary>
public class DictEquipEquipTypeEnumString
{
	public const string weapon = "weapon";
	public const string hand = "hand";
	public const string dress = "dress";
	public const string hat = "hat";
	public const string necklace = "necklace";
	public const string ring = "ring";
	public const string ride = "ride";
	public const string magic_key = "magic_key";
	public const string magic_key_left = "magic_key_left";
	public const string magic_key_right = "magic_key_right";
	public static string[] vlas =
	{
		weapon,
		hand,
		dress,
		hat,
		necklace,
		ring,
		ride,
		magic_key,
		magic_key_left,
		magic_key_right,
		""
	};
}
