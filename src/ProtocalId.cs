/*
 * Gives OpDefine message ids grouped names, so a caller can pass ProtocalId.Web.Send_get_pvp_rank
 * wherever NetManager.SendHttp takes msgId.
 */
using Com.Communication;

/// <summary>
/// Names of the message ids the grow utilities send; the values are OpDefine's.
/// </summary>
public static class ProtocalId
{
	/// <summary>
	/// Each member is a const, so a caller compiles in the OpDefine value it saw at build time.
	/// </summary>
	public static class Web
	{
		public const int Send_get_top_level = OpDefine.CSGetTopLevel;
		public const int Send_get_other_player_data = OpDefine.CSGetOtherPlayerData;
		public const int Send_get_pvp_rank = OpDefine.CSGetPvpRank;
		public const int Send_pvp_start_battle = OpDefine.CSPvpStartBattle;
		public const int Send_menpai_boss_get = OpDefine.CSMenpaiBossGet;
		/// <summary>
		/// Names need not match OpDefine word for word: this one is the rank battle id.
		/// </summary>
		public const int Send_menpai_boss_start_battle = OpDefine.CSMenpaiBossRankStartBattle;
		public const int Send_menpai_boss_rank_get = OpDefine.CSMenpaiBossRankGet;
		public const int Send_menpai_boss_reset_cool_down = OpDefine.CSResetMenpaiBossCoolDown;
		public const int Send_menpai_damage_reward = OpDefine.CSGetMenpaiDamageReward;
		public const int Send_menpai_boss_buy_battle_count = OpDefine.CSBuyMenpaiBossCount;
	}
}
