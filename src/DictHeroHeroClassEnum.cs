/// <summary>
/// Hero classes 0 to 2; MAX_COUNT is 3, the class count.
/// </summary>
public enum DictHeroHeroClassEnum
{
	monster=0,
	girl=1,
	hero=2,
	MAX_COUNT
}
