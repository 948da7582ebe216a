/// <summary>
/// Weapon kinds 0 to 6; MAX_COUNT is 7, the number of kinds.
/// </summary>
public enum DictEquipWeaponTypeEnum
{
	sward=0,  // 剑
	saber=1,  // 刀
	gun=2,    // 枪
	boxing=3, // 拳
	wand=4,   // 杖
	bow=5,    // 弓
	dagger=6, // 飞刀
	MAX_COUNT
}
