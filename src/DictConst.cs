/// <summary>
/// Values of the class_id, target_class and task_type cells that the task conditions and shop
/// compare against.
/// </summary>
public static class DictConst
{
	public static string ClassId_player = "player";
	public static string ClassId_chapter = "chapter";
	public static string ClassId_recharge = "recharge";
	public static string Target_hero = "hero";
	public static string Target_equip = "equip";
	public static string TargetClass_normalCustomCount = "normalCustomCount";
	public static string DayType_day = "day";
}
