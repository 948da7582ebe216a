/// <summary>
/// Equipment slot types 0 to 9; MAX_COUNT is 10, the slot count.
/// </summary>
public enum DictEquipEquipTypeEnum
{
	weapon=0,
	hand=1,
	dress=2,
	hat=3,
	necklace=4,
	ring=5,
	ride=6,
	magic_key=7, // 武功秘笈
	magic_key_left=8, // 武功秘笈（左手）
	magic_key_right=9, // 武功秘笈（右手）
	MAX_COUNT
}
