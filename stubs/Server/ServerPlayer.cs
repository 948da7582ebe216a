// Stands in for the game server's account and player records (kept in memory only).
using System.Collections.Generic;
using Com.Communication;

namespace GameServerStub
{
	public class ServerAccount
	{
		public PBInstAccount instAccount;
		public string accountKey;
		/// <summary>Zone chosen at the last login.</summary>
		public int zoneId;
		/// <summary>Player of each zone.</summary>
		public Dictionary<int, ServerPlayer> players = new Dictionary<int, ServerPlayer>();
	}

	/// <summary>
	/// Everything the server keeps of one player, keyed the way the client looks records up.
	/// </summary>
	public class ServerPlayer
	{
		public PBInstPlayer instPlayer;
		public string playerKey;
		public Dictionary<long, PBInstHero> heros = new Dictionary<long, PBInstHero>();
		public Dictionary<long, PBInstEquip> equips = new Dictionary<long, PBInstEquip>();
		public Dictionary<long, PBInstGood> goods = new Dictionary<long, PBInstGood>();
		public Dictionary<long, PBInstSkill> skills = new Dictionary<long, PBInstSkill>();
		public Dictionary<long, PBInstMail> mails = new Dictionary<long, PBInstMail>();
		public Dictionary<long, PBInstGirl> girls = new Dictionary<long, PBInstGirl>();
		public Dictionary<long, PBInstOnHookHero> onHookHeros = new Dictionary<long, PBInstOnHookHero>();
		public Dictionary<string, PBInstTask> tasks = new Dictionary<string, PBInstTask>();
		public Dictionary<string, PBInstPlayerProp> props = new Dictionary<string, PBInstPlayerProp>();
		public Dictionary<string, PBInstCopy> copys = new Dictionary<string, PBInstCopy>();
		public Dictionary<string, PBInstChapter> chapters = new Dictionary<string, PBInstChapter>();
		public Dictionary<int, PBInstPlayerShop> shops = new Dictionary<int, PBInstPlayerShop>();
		/// <summary>Mails made by the server and not yet handed out by a tick (20018).</summary>
		public List<PBInstMail> newMails = new List<PBInstMail>();
		/// <summary>Broadcast lines already handed out.</summary>
		public int broadcastRead;
		public HashSet<string> usedCodes = new HashSet<string>();
		public HashSet<int> guideUnitsDone = new HashSet<int>();
		public Dictionary<int, int> guideSteps = new Dictionary<int, int>();
		/// <summary>Local date of the last daily reset.</summary>
		public System.DateTime lastReset;

		public PBInstPlayerProp Prop(string propId)
		{
			PBInstPlayerProp prop;
			props.TryGetValue(propId, out prop);
			return prop;
		}

		public PBInstHero MainHero()
		{
			foreach (PBInstHero hero in heros.Values)
			{
				if (hero.heroId == instPlayer.mainHeroId)
				{
					return hero;
				}
			}
			return null;
		}

		public PBInstGood GoodById(string goodId)
		{
			foreach (PBInstGood good in goods.Values)
			{
				if (good.goodId == goodId)
				{
					return good;
				}
			}
			return null;
		}

		public bool HasHero(string heroId)
		{
			foreach (PBInstHero hero in heros.Values)
			{
				if (hero.heroId == heroId)
				{
					return true;
				}
			}
			return false;
		}

		public bool HasGirl(string girlId)
		{
			foreach (PBInstGirl girl in girls.Values)
			{
				if (girl.girlId == girlId)
				{
					return true;
				}
			}
			return false;
		}
	}
}
