/*
 * The session keys sent with every request: the account key from the login reply and the player key (and id)
 * from the begin-game reply. They travel as HTTP headers named below.
 */
namespace NetWork.Layer
{
	public static class PacketBundle
	{
		public const string AccountKeyHeader = "account-key";
		public const string PlayerKeyHeader = "player-key";

		/// <summary>SCLogin.accountKey.</summary>
		public static string m_sAccountLoginKey = string.Empty;
		/// <summary>SCLogin.zoneID.</summary>
		public static int m_nServerID;
		/// <summary>SCBeginGame.instPlayer.id.</summary>
		public static long m_lPlayerID;
		/// <summary>SCBeginGame.playerKey.</summary>
		public static string m_sPlayerKey = string.Empty;
	}
}
