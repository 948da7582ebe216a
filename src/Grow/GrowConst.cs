/*
 * String names used by task checks and the net helpers, held only as constants, with no state or
 * methods.
 */
namespace Grow
{
	/// <summary>
	/// Names used by the task conditions and the net helpers. Player prop keys (keys of
	/// GrowFullPlayer.instPlayerProps) are taken from DictPlayerPropEnum, so they always equal the
	/// prop table; the rest are class_id / prop_id values of task condition rows.
	/// </summary>
	public static class GrowConst
	{
		// player props
		public const string build_equip_count = nameof(DictPlayerPropEnum.build_equip_count);
		/// <summary>
		/// nameof gives the enum member's identifier as a compile-time string, here
		/// "equip_level_up_count"; renaming that DictPlayerPropEnum member renames this key with
		/// it.
		/// </summary>
		public const string equip_level_up_count = nameof(DictPlayerPropEnum.equip_level_up_count);
		public const string hero_level_up_count = nameof(DictPlayerPropEnum.hero_level_up_count);
		public const string hero_skill_up_count = nameof(DictPlayerPropEnum.hero_skill_up_count);
		public const string hero_star_up_count = nameof(DictPlayerPropEnum.hero_star_up_count);
		/// <summary>
		/// The string is "kill_enmey_count", spelled as the enum member, so it is not equal to the
		/// kill_enemy_count constant further down and cannot stand in for it in comparisons.
		/// </summary>
		public const string kill_enmey_count = nameof(DictPlayerPropEnum.kill_enmey_count);
		public const string menpai_diwei = nameof(DictPlayerPropEnum.menpai_diwei);
		public const string menpai_gongxian = nameof(DictPlayerPropEnum.menpai_gongxian);
		public const string menpai_id = nameof(DictPlayerPropEnum.menpai_id);
		public const string menpai_shiwu_id = nameof(DictPlayerPropEnum.menpai_shiwu_id);
		public const string menpai_shiwu_start_time = nameof(DictPlayerPropEnum.menpai_shiwu_start_time);
		public const string menpai_weiwang = nameof(DictPlayerPropEnum.menpai_weiwang);
		public const string question_id = nameof(DictPlayerPropEnum.question_id);
		public const string question_index = nameof(DictPlayerPropEnum.question_index);
		public const string question_ok_count = nameof(DictPlayerPropEnum.question_ok_count);
		public const string resolve_equip_chip_count = nameof(DictPlayerPropEnum.resolve_equip_chip_count);
		public const string resolve_equip_count = nameof(DictPlayerPropEnum.resolve_equip_count);
		public const string resolve_girl_chip_count = nameof(DictPlayerPropEnum.resolve_girl_chip_count);
		public const string resolve_girl_count = nameof(DictPlayerPropEnum.resolve_girl_count);
		public const string resolve_hero_chip_count = nameof(DictPlayerPropEnum.resolve_hero_chip_count);
		public const string resolve_hero_count = nameof(DictPlayerPropEnum.resolve_hero_count);
		public const string send_flower_count = nameof(DictPlayerPropEnum.send_flower_count);
		public const string shop_fresh_count = nameof(DictPlayerPropEnum.shop_fresh_count);
		public const string shuangxiu_count = nameof(DictPlayerPropEnum.shuangxiu_count);

		// task condition class_id values
		public const string copy = "copy";
		/// <summary>
		/// Plain literals, unlike the prop keys above: nothing ties them to an enum, so they must
		/// match the class_id text in the task table by hand.
		/// </summary>
		public const string copy_count = "copy_count";
		public const string shop = "shop";
		/// <summary>
		/// The same text as the DictRewardTask task_type value "menpai", but here it is a class_id
		/// value.
		/// </summary>
		public const string menpai = "menpai";

		// task condition prop_id values
		public const string level = "level";
		/// <summary>
		/// Being const, these values are copied into each calling assembly at compile time, so a
		/// change needs those callers rebuilt.
		/// </summary>
		public const string jingjie_level = "jingjie_level";
		public const string jingjie_level_state = "jingjie_level_state";
		public const string yueli_level = "yueli_level";
		public const string hero_count = "hero_count";
		public const string girl_count = "girl_count";
		public const string equip_count = "equip_count";
		public const string login_everyday = "login_everyday";
		public const string login_time = "login_time";
		public const string zhaomu_count = "zhaomu_count";
		public const string share = "share";
		/// <summary>
		/// This is a prop_id value; the player prop key with a similar name above is spelled
		/// differently.
		/// </summary>
		public const string kill_enemy_count = "kill_enemy_count";
		public const string level_up = "level_up";
		public const string star_up = "star_up";
		public const string skill_up = "skill_up";
		public const string resolve = "resolve";
		public const string pass = "pass";
		/// <summary>
		/// The same text as the task table's order column name, but here it is a prop_id value.
		/// </summary>
		public const string order = "order";
	}
}
