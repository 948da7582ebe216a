// Stands in for the game server's configuration: address, zone, config values handed to the client, gift code.
using System;

namespace GameServerStub
{
	/// <summary>
	/// Settings of the stand-in server. Defaults match MILAREL.PlatformData; FromEnvironment reads overrides
	/// (XZXD_SERVER_PORT, XZXD_SERVER_PATH, XZXD_GIFT_CODE, XZXD_GIFT_REWARD, XZXD_DICT_DIR, XZXD_APP_VERSION,
	/// XZXD_LOWEST_APP_VERSION, XZXD_ZONES).
	/// </summary>
	public class ServerSettings
	{
		public int port = 10008;
		public string path = "/xzxdweb/entry/";
		/// <summary>Folder of the data tables; relative to the program folder.</summary>
		public string dictDir = "Dict";
		/// <summary>Config "encry_code" (DictFileReader.lala; the tables are plain text).</summary>
		public int encryCode = 0;
		/// <summary>Config "dict_version".</summary>
		public string dictVersion = "1";
		/// <summary>Zones served (20004): "id,name,state" joined by '#'; state 0 hot, 1 open, 2 maintenance.</summary>
		public string zones = "1,本地一区,1#2,本地二区,2";
		/// <summary>Current app version; a client below it may update (select_update_app).</summary>
		public int appVersion = 1;
		/// <summary>Lowest app version accepted; a client below it must update (update_app).</summary>
		public int lowestAppVersion = 1;
		/// <summary>Zone config "open_guide" is sent only when true.</summary>
		public bool openGuide = true;
		/// <summary>Zone config "game_start_time", "y#m#d".</summary>
		public string gameStartTime = "2018#1#1";
		/// <summary>The one gift code known; each player may redeem it once.</summary>
		public string giftCode = "XZXD2018";
		/// <summary>Mail reward of the gift code: "class,prop,obj,num" joined by '#'.</summary>
		public string giftReward = "player,ruby,,100#player,coin,,10000";
		/// <summary>Seconds of one idle battle while the player is away (20014).</summary>
		public int offlineBattleSeconds = 30;
		/// <summary>Most offline battles counted at once.</summary>
		public int maxOfflineBattles = 960;
		/// <summary>Ruby cost of one more sect boss battle (20053).</summary>
		public int menpaiBossBuyCountRuby = 50;

		public string Url
		{
			get { return "http://127.0.0.1:" + port + path; }
		}

		public static ServerSettings FromEnvironment()
		{
			ServerSettings settings = new ServerSettings();
			string value = Environment.GetEnvironmentVariable("XZXD_SERVER_PORT");
			if (!string.IsNullOrEmpty(value))
			{
				settings.port = int.Parse(value);
			}
			value = Environment.GetEnvironmentVariable("XZXD_SERVER_PATH");
			if (!string.IsNullOrEmpty(value))
			{
				settings.path = value;
			}
			value = Environment.GetEnvironmentVariable("XZXD_GIFT_CODE");
			if (!string.IsNullOrEmpty(value))
			{
				settings.giftCode = value;
			}
			value = Environment.GetEnvironmentVariable("XZXD_GIFT_REWARD");
			if (!string.IsNullOrEmpty(value))
			{
				foreach (string paidOnly in new[] { "huiyuan_val", "recharged_item_list", "yueka_dead_day" })
				{
					if (Array.Exists(value.Split('#'), reward => reward.Split(',').Length > 1 && reward.Split(',')[1].Trim() == paidOnly))
					{
						throw new ArgumentException("XZXD_GIFT_REWARD: " + paidOnly + " comes only from paid orders");
					}
				}
				settings.giftReward = value;
			}
			value = Environment.GetEnvironmentVariable("XZXD_APP_VERSION");
			if (!string.IsNullOrEmpty(value))
			{
				settings.appVersion = int.Parse(value);
			}
			value = Environment.GetEnvironmentVariable("XZXD_LOWEST_APP_VERSION");
			if (!string.IsNullOrEmpty(value))
			{
				settings.lowestAppVersion = int.Parse(value);
			}
			value = Environment.GetEnvironmentVariable("XZXD_ZONES");
			if (!string.IsNullOrEmpty(value))
			{
				settings.zones = value;
			}
			value = Environment.GetEnvironmentVariable("XZXD_DICT_DIR");
			if (!string.IsNullOrEmpty(value))
			{
				settings.dictDir = value;
			}
			return settings;
		}
	}
}
