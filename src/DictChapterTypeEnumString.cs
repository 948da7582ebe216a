/// <summary>
/// Declares string constants whose values equal their own names, and gathers them into the public
/// static array vlas in declaration order. vlas holds the 18 constants followed by one empty-string
/// entry, so it has 19 elements and that last element is not one of the constants. No method uses
/// these values here; they are only constants and an array.
/// </summary>
public class DictChapterTypeEnumString
{
	public const string normal = "normal";
	public const string tianyuan = "tianyuan";
	public const string coin_feiqi = "coin_feiqi";
	public const string exp_feiqi = "exp_feiqi";
	public const string ruby_feiqi = "ruby_feiqi";
	public const string flower_feiqi = "flower_feiqi";
	public const string hero_collection = "hero_collection";
	public const string school_harry = "school_harry";
	public const string ride_harry	= "ride_harry";
	public const string girl_collection = "girl_collection";
	public const string normal_pata	= "normal_pata";
	public const string normal_battle	= "normal_battle";
	public const string world_boss = "world_boss";
	public const string tianji_boss = "tianji_boss";
	public const string shilian = "shilian";
	public const string qiecuo = "qiecuo";
	public const string pvp = "pvp";
	public const string menpai_boss = "menpai_boss";
	public static string[] vlas = 
	{ 
		normal,
		tianyuan,
		coin_feiqi,
		exp_feiqi,
		ruby_feiqi,
		flower_feiqi,
		hero_collection,
		school_harry,
		ride_harry,
		girl_collection,
		normal_pata,
		normal_battle,
		world_boss,
		tianji_boss,
		shilian,
		qiecuo,
		pvp,
		menpai_boss,
		""
	};
}
