// Stands in for the game server's message handlers: login, the player's records, sync, ranks, chat, sect boss, billing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Com.Communication;

namespace GameServerStub
{
	public partial class GameServer
	{
		/// <summary>
		/// Keeps accounts, players, chat lines, PVP order and sect boss state in memory, found by
		/// login, by session key and by player id. AddHandlers binds the in-game op codes to
		/// methods that take the sending player and the decoded request and return the reply; most
		/// refusals are thrown as ServerError. NewUid is one counter, starting at 1000, shared by
		/// accounts, players, mails, boss records and every player record. Login issues a fresh
		/// account key and BeginGame a fresh player key, and each drops the key it replaces. The
		/// first BeginGame in a zone makes the player and appends it to the bottom of the PVP
		/// order. Sync checks every hero, equip, good, skill, mail, girl and on-hook uid it names
		/// before it changes anything.
		/// </summary>
		readonly Dictionary<string, ServerAccount> accountsByLogin = new Dictionary<string, ServerAccount>();
		readonly Dictionary<string, ServerAccount> accountsByKey = new Dictionary<string, ServerAccount>();
		readonly Dictionary<string, ServerPlayer> playersByKey = new Dictionary<string, ServerPlayer>();
		readonly Dictionary<long, ServerPlayer> players = new Dictionary<long, ServerPlayer>();
		/// <summary>Player ids by PVP rank (index 0 = rank 1).</summary>
		readonly List<long> pvpOrder = new List<long>();
		readonly List<ChatListItem> chats = new List<ChatListItem>();
		/// <summary>Lines every player gets once through the tick (20018).</summary>
		public readonly List<string> broadcasts = new List<string>();
		/// <summary>Sect boss state by day and boss id.</summary>
		readonly Dictionary<string, PBInstMenpaiBossRecord> bossRecords = new Dictionary<string, PBInstMenpaiBossRecord>();
		readonly Dictionary<long, Dictionary<long, PBInstMenpaiBossDateRank>> bossRanks = new Dictionary<long, Dictionary<long, PBInstMenpaiBossDateRank>>();
		long nextUid = 1000;
		long nextOrder = 1;

		void AddHandlers()
		{
			handlers[OpDefine.CSSyncInstData] = (p, b) => Sync(p, (CSSyncInstData)b);
			handlers[OpDefine.CSLastInteration] = (p, b) => LastInteration(p);
			handlers[OpDefine.CSUpdateEveryDayData] = (p, b) => EveryDay(p);
			handlers[OpDefine.CSUpdateTickData] = (p, b) => TickData(p);
			handlers[OpDefine.CSGetTopLevel] = (p, b) => TopLevel(p, (CSGetTopLevel)b);
			handlers[OpDefine.CSGetPayItemData] = (p, b) => PayItem(p, (CSGetPayItemData)b);
			handlers[OpDefine.CSGetOtherPlayerData] = (p, b) => OtherPlayer((CSGetOtherPlayerData)b);
			handlers[OpDefine.CSGetCodeMail] = (p, b) => CodeMail(p, (CSGetCodeMail)b);
			handlers[OpDefine.CSGuideUnitDone] = (p, b) => GuideUnitDone(p, (CSGuideUnitDone)b);
			handlers[OpDefine.CSGuideStepChange] = (p, b) => GuideStepChange(p, (CSGuideStepChange)b);
			handlers[OpDefine.CSCheckPay] = (p, b) => CheckPay((CSCheckPay)b);
			handlers[OpDefine.CSGetPvpRank] = (p, b) => PvpRank(p);
			handlers[OpDefine.CSPvpStartBattle] = (p, b) => PvpBattle(p, (CSPvpStartBattle)b);
			handlers[OpDefine.CSChatGet] = (p, b) => ChatGet(p, ((CSChatGet)b).chatType);
			handlers[OpDefine.CSChatSend] = (p, b) => ChatSend(p, (CSChatSend)b);
			handlers[OpDefine.CSMenpaiBossGet] = (p, b) => BossGet(p);
			handlers[OpDefine.CSMenpaiBossRankStartBattle] = (p, b) => BossBattle(p, (CSMenpaiBossRankStartBattle)b);
			handlers[OpDefine.CSMenpaiBossRankGet] = (p, b) => BossRank(p);
			handlers[OpDefine.CSResetMenpaiBossCoolDown] = (p, b) => BossResetCoolDown(p);
			handlers[OpDefine.CSGetMenpaiDamageReward] = (p, b) => BossDamageReward(p, (CSGetMenpaiDamageReward)b);
			handlers[OpDefine.CSBuyMenpaiBossCount] = (p, b) => BossBuyCount(p);
		}

		long NewUid()
		{
			return nextUid++;
		}

		/// <summary>Queues a server mail for the player's next tick.</summary>
		public void SendMail(ServerPlayer player, string title, string detail, string reward)
		{
			PBInstMail mail = new PBInstMail { id = NewUid(), playerUid = player.instPlayer.id, title = title, detail = detail, reward = reward };
			player.mails[mail.id] = mail;
			player.newMails.Add(mail);
		}

		List<PBConfigData> ConfigData()
		{
			return new List<PBConfigData>
			{
				new PBConfigData { id = 1, name = "encry_code", info = settings.encryCode.ToString() },
				new PBConfigData { id = 2, name = "dict_version", info = settings.dictVersion },
			};
		}

		// ---- 20004 / 20006 / 20010 ----

		SCCheckVersion CheckVersion(CSCheckVersion cs)
		{
			SCCheckVersion sc = new SCCheckVersion();
			sc.configData.AddRange(ConfigData());
			foreach (string zone in settings.zones.Split('#'))
			{
				string[] vals = zone.Split(',');
				sc.zoneInfos.Add(new ZoneInfo { zoneId = vals[0], zoneName = vals[1], zoneState = vals[2], zoneIP = Url, globalGUID = int.Parse(vals[0]) });
			}
			if (cs.appVersion < settings.lowestAppVersion)
			{
				sc.actionMethod = "update_app";
			}
			else if (cs.appVersion < settings.appVersion)
			{
				sc.actionMethod = "select_update_app";
			}
			sc.actionParam1 = "http://127.0.0.1:" + settings.port + "/xzxdweb/download.html";
			return sc;
		}

		SCLogin Login(CSLogin cs)
		{
			// The Editor platform's own login (platformUid "editor", as the robots send it) names the account by its auth
			// code; any other login id is an account whose password is the auth code.
			string login = cs.platformUid == "editor" ? cs.platformUid + "\n" + cs.authCode : cs.platformUid;
			ServerAccount account;
			if (accountsByLogin.TryGetValue(login, out account) && account.instAccount.loginPassawrd != cs.authCode)
			{
				throw new ServerError("bad_password", "密码错误");
			}
			if (account == null)
			{
				account = new ServerAccount();
				account.instAccount = new PBInstAccount { id = NewUid(), accountName = cs.platformUid, loginPassawrd = cs.authCode, createTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
				accountsByLogin[login] = account;
			}
			account.instAccount.deviceModel = cs.deviceModel;
			account.instAccount.deviceName = cs.deviceName;
			account.instAccount.deviceType = cs.deviceType;
			account.instAccount.operatingSystem = cs.operatingSystem;
			account.instAccount.operatingSystemFamily = cs.operatingSystemFamily;
			account.instAccount.loginTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			if (account.accountKey != null)
			{
				accountsByKey.Remove(account.accountKey);
			}
			account.accountKey = Guid.NewGuid().ToString("N");
			accountsByKey[account.accountKey] = account;
			SCLogin sc = new SCLogin();
			sc.instAccount = account.instAccount;
			sc.serverTimeNow = Now;
			sc.accountKey = account.accountKey;
			sc.zoneID = account.zoneId = cs.zoneID;
			return sc;
		}

		SCBeginGame BeginGame(CSBeginGame cs, string accountKey)
		{
			ServerAccount account;
			if (accountKey == null || !accountsByKey.TryGetValue(accountKey, out account) || account.instAccount.id != cs.accountUId)
			{
				throw new ServerError("no_session", "account not logged in");
			}
			ServerPlayer player;
			if (!account.players.TryGetValue(account.zoneId, out player))
			{
				player = NewPlayer(account);
				account.players[account.zoneId] = player;
			}
			if (player.playerKey != null)
			{
				playersByKey.Remove(player.playerKey);
			}
			player.playerKey = Guid.NewGuid().ToString("N");
			playersByKey[player.playerKey] = player;
			player.instPlayer.loginTime = Now;
			player.instPlayer.loginTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

			SCBeginGame sc = new SCBeginGame();
			sc.instPlayer = player.instPlayer;
			sc.playerKey = player.playerKey;
			sc.instHeros.AddRange(player.heros.Values);
			sc.instEquips.AddRange(player.equips.Values);
			sc.instGoods.AddRange(player.goods.Values);
			sc.instSkills.AddRange(player.skills.Values);
			sc.instTasks.AddRange(player.tasks.Values);
			sc.instPlayerProps.AddRange(player.props.Values);
			sc.instMails.AddRange(player.mails.Values);
			sc.instCopys.AddRange(player.copys.Values);
			sc.instGirls.AddRange(player.girls.Values);
			sc.instChapters.AddRange(player.chapters.Values);
			sc.instPlayerShops.AddRange(player.shops.Values);
			player.newMails.Clear();
			if (settings.openGuide)
			{
				sc.instConfig.Add(new PBInstConfig { id = 1, name = "open_guide", info = "open" });
			}
			sc.instConfig.Add(new PBInstConfig { id = 2, name = "open_zhaomu", info = "open" });
			sc.instConfig.Add(new PBInstConfig { id = 3, name = "game_start_time", info = settings.gameStartTime });
			sc.configData.AddRange(ConfigData());
			sc.customMenpaiInfo = new CustomMenpaiInfo();
			foreach (ServerPlayer other in players.Values)
			{
				sc.customMenpaiInfo.instplayers.Add(Custom(other));
			}
			return sc;
		}

		/// <summary>
		/// A new player without main hero (the client then creates one), with every prop, chapter, shop and task group.
		/// </summary>
		ServerPlayer NewPlayer(ServerAccount account)
		{
			ServerPlayer player = new ServerPlayer();
			long pid = NewUid();
			long now = Now;
			DictChapterChapter.Model first = tables.chapter.getList().Where(m => m.chapter_type == "normal").OrderBy(m => m.order).FirstOrDefault();
			int firstChapter = first != null ? int.Parse(first.id) : 0;
			player.instPlayer = new PBInstPlayer
			{
				id = pid, name = string.Empty, accountUid = account.instAccount.id, zoneId = account.zoneId,
				unlockedchapterId = firstChapter, chapterId = firstChapter, level = 1, jingjieLev = 1, yueliLev = 1, createTime = now,
				lastInterationTime = now, loginTime = now, createTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
			};
			foreach (string propId in tables.PropIds())
			{
				player.props[propId] = new PBInstPlayerProp { id = NewUid(), playerUid = pid, propId = propId };
			}
			foreach (DictChapterChapter.Model model in tables.chapter.getList())
			{
				player.chapters[model.id] = new PBInstChapter { id = NewUid(), playerUid = pid, chapterId = model.id };
			}
			foreach (DictShopType.Model model in tables.shopType.getList())
			{
				player.shops[model.classId] = new PBInstPlayerShop { id = NewUid(), playerUid = pid, shopType = model.classId, nextFreshTime = now };
			}
			// Groups of reward tasks (trigger 1) only: the condition rows ("cond") are no task of a player.
			foreach (string group in tables.task.TaskDict.Keys.Where(g => tables.task.TaskDict[g][0].trigger_enum == 1))
			{
				player.tasks[group] = new PBInstTask { id = NewUid(), playerUid = pid, taskGroup = group };
			}
			player.lastReset = DateTime.Now.Date;
			players[pid] = player;
			pvpOrder.Add(pid);
			return player;
		}

		// ---- 20012 sync ----

		/// <summary>
		/// Applies every update and delete, makes records of the adds (goods join their stack), gives new heroes and
		/// equips their skills, and echoes it all. Nothing is applied when a record named is unknown.
		/// </summary>
		SCSyncInstData Sync(ServerPlayer p, CSSyncInstData cs)
		{
			Known(p.heros, cs.updateInstHeros.Select(r => r.id).Concat(cs.deleteHeros), "hero");
			Known(p.equips, cs.updateInstEquips.Select(r => r.id).Concat(cs.deleteEquips), "equip");
			Known(p.goods, cs.updateInstGoods.Select(r => r.id).Concat(cs.deleteGoods), "good");
			Known(p.skills, cs.updateInstSkills.Select(r => r.id), "skill");
			Known(p.mails, cs.updateInstMails.Select(r => r.id).Concat(cs.deleteMails), "mail");
			Known(p.girls, cs.updateInstGirls.Select(r => r.id).Concat(cs.deleteGirls), "girl");
			Known(p.onHookHeros, cs.updateInstOnHookHeros.Select(r => r.id).Concat(cs.deleteInstOnHookHeros), "on hook hero");

			long pid = p.instPlayer.id;
			SCSyncInstData sc = new SCSyncInstData();
			if (cs.updateInstPlayer != null)
			{
				PBInstPlayer update = cs.updateInstPlayer;
				update.id = pid;
				update.accountUid = p.instPlayer.accountUid;
				update.zoneId = p.instPlayer.zoneId;
				update.createTime = p.instPlayer.createTime;
				update.lastInterationTime = p.instPlayer.lastInterationTime;
				p.instPlayer = update;
				sc.updateInstPlayer = update;
			}
			foreach (PBInstHero r in cs.updateInstHeros) { p.heros[r.id] = r; sc.updateInstHeros.Add(r); }
			foreach (PBInstEquip r in cs.updateInstEquips) { p.equips[r.id] = r; sc.updateInstEquips.Add(r); }
			foreach (PBInstGood r in cs.updateInstGoods) { p.goods[r.id] = r; sc.updateInstGoods.Add(r); }
			foreach (PBInstSkill r in cs.updateInstSkills) { p.skills[r.id] = r; sc.updateInstSkills.Add(r); }
			foreach (PBInstMail r in cs.updateInstMails) { p.mails[r.id] = r; sc.updateInstMails.Add(r); }
			foreach (PBInstGirl r in cs.updateInstGirls) { p.girls[r.id] = r; sc.updateInstGirls.Add(r); }
			foreach (PBInstOnHookHero r in cs.updateInstOnHookHeros) { p.onHookHeros[r.id] = r; sc.updateInstOnHookHeros.Add(r); }
			foreach (PBInstTask r in cs.updateInstTasks)
			{
				r.playerUid = pid;
				if (r.id == 0) { r.id = NewUid(); }
				p.tasks[r.taskGroup] = r;
				sc.updateInstTasks.Add(r);
			}
			foreach (PBInstPlayerProp r in cs.updateInstPlayerProps)
			{
				r.playerUid = pid;
				if (r.id == 0) { r.id = NewUid(); }
				p.props[r.propId] = r;
				sc.updateInstPlayerProps.Add(r);
			}
			foreach (PBInstCopy r in cs.updateInstCopys)
			{
				r.playerUid = pid;
				if (r.id == 0) { r.id = NewUid(); }
				p.copys[r.copyId] = r;
				sc.updateInstCopys.Add(r);
			}
			foreach (PBInstChapter r in cs.updateInstChapters)
			{
				r.playerUid = pid;
				if (r.id == 0) { r.id = NewUid(); }
				p.chapters[r.chapterId] = r;
				sc.updateInstChapters.Add(r);
			}
			foreach (PBInstPlayerShop r in cs.updateInstPlayerShops)
			{
				r.playerUid = pid;
				if (r.id == 0) { r.id = NewUid(); }
				p.shops[r.shopType] = r;
				sc.updateInstPlayerShops.Add(r);
			}

			foreach (long uid in cs.deleteHeros)
			{
				p.heros.Remove(uid);
				DeleteSkills(p, sc, s => s.heroUid == uid);
				sc.deleteHeros.Add(uid);
			}
			foreach (long uid in cs.deleteEquips)
			{
				p.equips.Remove(uid);
				DeleteSkills(p, sc, s => s.equipUid == uid);
				sc.deleteEquips.Add(uid);
			}
			foreach (long uid in cs.deleteGoods) { p.goods.Remove(uid); sc.deleteGoods.Add(uid); }
			foreach (long uid in cs.deleteMails) { p.mails.Remove(uid); sc.deleteMails.Add(uid); }
			foreach (long uid in cs.deleteGirls) { p.girls.Remove(uid); sc.deleteGirls.Add(uid); }
			foreach (long uid in cs.deleteInstOnHookHeros) { p.onHookHeros.Remove(uid); sc.deleteInstOnHookHeros.Add(uid); }

			foreach (string heroId in cs.addHeros)
			{
				if (p.HasHero(heroId))
				{
					continue;
				}
				PBInstHero hero = new PBInstHero { id = NewUid(), playerUid = pid, heroId = heroId, level = 1, starLev = 1 };
				p.heros[hero.id] = hero;
				sc.addInstHeros.Add(hero);
				foreach (string skillId in tables.HeroSkillIds(heroId))
				{
					AddSkill(p, sc, new PBInstSkill { heroUid = hero.id, skillId = skillId });
				}
			}
			foreach (string girlId in cs.addGirls)
			{
				if (p.HasGirl(girlId))
				{
					continue;
				}
				PBInstGirl girl = new PBInstGirl { id = NewUid(), playerUid = pid, girlId = girlId };
				p.girls[girl.id] = girl;
				sc.addInstGirls.Add(girl);
			}
			foreach (string equipId in cs.addEquips)
			{
				AddEquip(p, sc, equipId);
			}
			foreach (AddEquipData add in cs.addEquipDatas)
			{
				for (int i = 0; i < add.num; i++)
				{
					AddEquip(p, sc, add.equipId);
				}
			}
			foreach (AddGoodData add in cs.addGoods)
			{
				PBInstGood good = p.GoodById(add.goodId);
				if (good == null)
				{
					good = new PBInstGood { id = NewUid(), playerUid = pid, goodId = add.goodId, goodNum = add.num };
					p.goods[good.id] = good;
					sc.addInstGoods.Add(good);
				}
				else
				{
					good.goodNum += add.num;
					if (!sc.addInstGoods.Contains(good) && !sc.updateInstGoods.Contains(good))
					{
						sc.updateInstGoods.Add(good);
					}
				}
			}
			foreach (PBInstOnHookHero r in cs.addInstOnHookHeros)
			{
				r.id = NewUid();
				r.playerUid = pid;
				p.onHookHeros[r.id] = r;
				sc.addInstOnHookHeros.Add(r);
			}
			return sc;
		}

		static void Known<T>(Dictionary<long, T> records, IEnumerable<long> uids, string what)
		{
			foreach (long uid in uids)
			{
				if (!records.ContainsKey(uid))
				{
					throw new ServerError("unknown_record", "no " + what + " " + uid);
				}
			}
		}

		void AddEquip(ServerPlayer p, SCSyncInstData sc, string equipId)
		{
			PBInstEquip equip = new PBInstEquip { id = NewUid(), playerUid = p.instPlayer.id, equipId = equipId, level = 1, starLev = 1 };
			p.equips[equip.id] = equip;
			sc.addInstEquips.Add(equip);
			foreach (string skillId in tables.EquipSkillIds(equipId))
			{
				AddSkill(p, sc, new PBInstSkill { equipUid = equip.id, skillId = skillId });
			}
		}

		void AddSkill(ServerPlayer p, SCSyncInstData sc, PBInstSkill skill)
		{
			skill.id = NewUid();
			skill.playerUid = p.instPlayer.id;
			skill.level = 1;
			p.skills[skill.id] = skill;
			sc.addInstSkills.Add(skill);
		}

		static void DeleteSkills(ServerPlayer p, SCSyncInstData sc, Func<PBInstSkill, bool> owned)
		{
			foreach (PBInstSkill skill in p.skills.Values.Where(owned).ToList())
			{
				p.skills.Remove(skill.id);
				sc.deleteSkills.Add(skill.id);
			}
		}

		// ---- 20014 / 20016 / 20018 ----

		SCLastInteration LastInteration(ServerPlayer p)
		{
			long now = Now;
			long away = Math.Max(0, now - p.instPlayer.lastInterationTime);
			p.instPlayer.lastInterationTime = now;
			SCLastInteration sc = new SCLastInteration();
			sc.battleCount = (int)Math.Min(settings.maxOfflineBattles, away / 1000 / Math.Max(1, settings.offlineBattleSeconds));
			sc.updateInstPlayer = p.instPlayer;
			return sc;
		}

		/// <summary>Resets the day's counters once per local day; always answers the player's current daily records.</summary>
		SCUpdateEveryDayData EveryDay(ServerPlayer p)
		{
			DateTime today = DateTime.Now.Date;
			if (p.lastReset < today)
			{
				p.lastReset = today;
				foreach (PBInstPlayerProp prop in p.props.Values)
				{
					prop.dayliCount = 0;
					prop.dailyAddCount = 0;
					prop.dailyDesCount = 0;
					prop.dayliVal = string.Empty;
					if (today.Day == 1)
					{
						prop.monthCount = 0;
					}
				}
				foreach (PBInstTask task in p.tasks.Values)
				{
					List<DictRewardTask.Model> group;
					if (tables.task.TaskDict.TryGetValue(task.taskGroup, out group) && group.Count > 0 && group[0].task_type == "day")
					{
						task.taskOrder = 0;
						task.state = 0;
					}
				}
				foreach (PBInstChapter chapter in p.chapters.Values)
				{
					chapter.battleNum = 0;
					chapter.battleResetCount = 0;
				}
				foreach (PBInstPlayerShop shop in p.shops.Values)
				{
					shop.freshCount = 0;
				}
			}
			SCUpdateEveryDayData sc = new SCUpdateEveryDayData();
			sc.instPlayerProps.AddRange(p.props.Values);
			sc.instTasks.AddRange(p.tasks.Values);
			sc.instCopys.AddRange(p.copys.Values);
			sc.instChapters.AddRange(p.chapters.Values);
			sc.instPlayerShops.AddRange(p.shops.Values);
			return sc;
		}

		SCUpdateTickData TickData(ServerPlayer p)
		{
			SCUpdateTickData sc = new SCUpdateTickData();
			sc.instMails.AddRange(p.newMails);
			p.newMails.Clear();
			for (; p.broadcastRead < broadcasts.Count; p.broadcastRead++)
			{
				sc.serverPushMessages.Add(broadcasts[p.broadcastRead]);
			}
			return sc;
		}

		// ---- 20020 / 20024 ranks and other players ----

		/// <summary>A player as rank row: currencies from the props, levels, main hero, PVP rank.</summary>
		CustomInstplayer Custom(ServerPlayer p)
		{
			CustomInstplayer c = new CustomInstplayer();
			c.instPlayer = p.instPlayer;
			foreach (PropertyInfo property in typeof(CustomInstplayer).GetProperties())
			{
				PBInstPlayerProp prop = p.Prop(property.Name);
				if (property.PropertyType == typeof(long) && property.CanWrite && prop != null)
				{
					property.SetValue(c, prop.totalCount);
				}
			}
			PBInstHero mainHero = p.MainHero();
			c.mainPlayerHero = mainHero;
			c.main_hero_level = mainHero != null ? mainHero.level : p.instPlayer.level;
			c.jingjie_level = p.instPlayer.jingjieLev;
			c.yueli_level = p.instPlayer.yueliLev;
			c.pvp_rank = pvpOrder.IndexOf(p.instPlayer.id) + 1;
			return c;
		}

		SCGetTopLevel TopLevel(ServerPlayer p, CSGetTopLevel cs)
		{
			PropertyInfo field = typeof(CustomInstplayer).GetProperty(cs.topLevelType);
			if (field == null || field.PropertyType == typeof(PBInstPlayer) || field.PropertyType == typeof(PBInstHero))
			{
				throw new ServerError("bad_rank", "no rank " + cs.topLevelType);
			}
			List<CustomInstplayer> rows = players.Values.Select(Custom).ToList();
			Func<CustomInstplayer, double> key = c => Convert.ToDouble(field.GetValue(c));
			rows = cs.topLevelType == "pvp_rank" ? rows.OrderBy(key).ToList() : rows.OrderByDescending(key).ToList();
			SCGetTopLevel sc = new SCGetTopLevel();
			sc.topLevelType = cs.topLevelType;
			sc.selfRank = rows.FindIndex(c => c.instPlayer.id == p.instPlayer.id) + 1;
			sc.customInstplayers.AddRange(rows.Take(50));
			return sc;
		}

		SCGetOtherPlayerData OtherPlayer(CSGetOtherPlayerData cs)
		{
			long pid;
			ServerPlayer other;
			if (!long.TryParse(cs.playerid, out pid) || !players.TryGetValue(pid, out other))
			{
				throw new ServerError("no_player", "no player " + cs.playerid);
			}
			SCGetOtherPlayerData sc = new SCGetOtherPlayerData();
			sc.instPlayer = other.instPlayer;
			sc.instHeros.AddRange(other.heros.Values);
			sc.instEquips.AddRange(other.equips.Values);
			sc.instGoods.AddRange(other.goods.Values);
			sc.instSkills.AddRange(other.skills.Values);
			sc.instTasks.AddRange(other.tasks.Values);
			sc.instPlayerProps.AddRange(other.props.Values);
			sc.instCopys.AddRange(other.copys.Values);
			sc.instGirls.AddRange(other.girls.Values);
			sc.instChapters.AddRange(other.chapters.Values);
			sc.instPlayerShops.AddRange(other.shops.Values);
			return sc;
		}

		// ---- 20026 gift code, 20028 / 20030 guide ----

		SCGetCodeMail CodeMail(ServerPlayer p, CSGetCodeMail cs)
		{
			string code = (cs.code ?? string.Empty).Trim();
			if (code.Length == 0 || code != settings.giftCode)
			{
				return new SCGetCodeMail { ret = "兑换码无效" };
			}
			if (!p.usedCodes.Add(code))
			{
				return new SCGetCodeMail { ret = "兑换码已使用" };
			}
			SendMail(p, "兑换码奖励", "兑换码 " + code + " 的奖励", settings.giftReward);
			return new SCGetCodeMail { ret = "兑换成功，奖励已发往邮箱" };
		}

		SCGuideUnitDone GuideUnitDone(ServerPlayer p, CSGuideUnitDone cs)
		{
			p.guideUnitsDone.Add(cs.unitID);
			return new SCGuideUnitDone { unitID = cs.unitID };
		}

		SCGuideStepChange GuideStepChange(ServerPlayer p, CSGuideStepChange cs)
		{
			p.guideSteps[cs.unitID] = cs.stepID;
			return new SCGuideStepChange { unitID = cs.unitID, stepID = cs.stepID };
		}

		// ---- billing: 20022 order, 20032 check (never paid) ----

		SCGetPayItemData PayItem(ServerPlayer p, CSGetPayItemData cs)
		{
			long order = nextOrder++;
			SCGetPayItemData sc = new SCGetPayItemData();
			sc.rechargeItemId = cs.rechargeItemId;
			sc.orderid = order;
			sc.payItemData = new CustomPayItem { uid = p.instPlayer.id.ToString(), ordernum = order.ToString(), orderuid = p.instPlayer.id + "_" + order, goodname = cs.rechargeItemId };
			return sc;
		}

		/// <summary>No payment provider stands behind this server, so no order is ever paid.</summary>
		SCCheckPay CheckPay(CSCheckPay cs)
		{
			return new SCCheckPay { checkState = "unpaid", orderid = cs.orderid };
		}

		// ---- 20034 / 20036 PVP ----

		SCGetPvpRank PvpRank(ServerPlayer p)
		{
			int self = pvpOrder.IndexOf(p.instPlayer.id);
			SCGetPvpRank sc = new SCGetPvpRank();
			sc.playerRank = self + 1;
			// The five players just above; the top players see those just below.
			int from = Math.Max(0, Math.Min(self - 5, pvpOrder.Count - 6));
			for (int i = from; i < pvpOrder.Count && sc.customInstplayers.Count < 5; i++)
			{
				if (i != self)
				{
					sc.customInstplayers.Add(Custom(players[pvpOrder[i]]));
					sc.rankNums.Add(i + 1);
				}
			}
			return sc;
		}

		/// <summary>Takes the client's result; a win over a better-ranked player swaps the two ranks.</summary>
		SCPvpStartBattle PvpBattle(ServerPlayer p, CSPvpStartBattle cs)
		{
			if (!players.ContainsKey(cs.playerUid) || cs.playerUid == p.instPlayer.id)
			{
				throw new ServerError("no_player", "no opponent " + cs.playerUid);
			}
			int self = pvpOrder.IndexOf(p.instPlayer.id);
			int other = pvpOrder.IndexOf(cs.playerUid);
			if (cs.isWin == 1 && other < self)
			{
				pvpOrder[self] = cs.playerUid;
				pvpOrder[other] = p.instPlayer.id;
			}
			SCPvpStartBattle sc = new SCPvpStartBattle();
			sc.randomSeed = Now;
			sc.attackUid = p.instPlayer.id;
			sc.attackedUid = cs.playerUid;
			sc.isWin = cs.isWin;
			PBInstPlayerProp count = p.Prop("pvp_battle_count");
			if (count != null)
			{
				count.totalCount++;
				count.dayliCount++;
				count.dailyAddCount++;
				sc.updateInstPlayerProps.Add(count);
			}
			return sc;
		}

		// ---- 20041 / 20042 chat ----

		SCChatGet ChatGet(ServerPlayer p, int chatType)
		{
			long pid = p.instPlayer.id;
			long menpai = MenpaiOf(p);
			SCChatGet sc = new SCChatGet();
			foreach (ChatListItem item in chats)
			{
				if (item.baseInfo.chatType != chatType)
				{
					continue;
				}
				if (chatType == (int)CHAT_CHANNEL_TYPE.PRIVATE && item.sendPid != pid && item.baseInfo.targetPid != pid)
				{
					continue;
				}
				if ((chatType == (int)CHAT_CHANNEL_TYPE.UNION || chatType == (int)CHAT_CHANNEL_TYPE.MENPAI) && players.ContainsKey(item.sendPid) && MenpaiOf(players[item.sendPid]) != menpai)
				{
					continue;
				}
				sc.chatList.Add(item);
			}
			return sc;
		}

		SCChatGet ChatSend(ServerPlayer p, CSChatSend cs)
		{
			if (cs.baseInfo == null || string.IsNullOrEmpty(cs.baseInfo.chatContent))
			{
				throw new ServerError("empty_chat", "nothing to say");
			}
			ChatListItem item = new ChatListItem();
			item.baseInfo = cs.baseInfo;
			item.baseInfo.sendTime = Now;
			item.sendPid = p.instPlayer.id;
			item.sendNickName = p.instPlayer.name;
			item.sendTime = item.baseInfo.sendTime;
			chats.Add(item);
			if (chats.Count > 200)
			{
				chats.RemoveAt(0);
			}
			return ChatGet(p, cs.baseInfo.chatType);
		}

		static long MenpaiOf(ServerPlayer p)
		{
			PBInstPlayerProp prop = p.Prop("menpai_id");
			return prop != null ? prop.totalCount : 0;
		}

		// ---- 20044 .. 20053 sect boss ----

		/// <summary>Today's boss open now (open_day = day of week, beginTime..endTime minutes of the day), or null.</summary>
		PBInstMenpaiBossRecord CurrentBoss()
		{
			DateTime now = DateTime.Now;
			int minute = now.Hour * 60 + now.Minute;
			foreach (DictMenpaiboss.Model model in tables.menpaiBoss.getList())
			{
				if (model.open_day != (int)now.DayOfWeek || minute < model.beginTime || minute > model.endTime)
				{
					continue;
				}
				string key = now.ToString("yyyy-MM-dd") + "#" + model.id;
				PBInstMenpaiBossRecord record;
				if (!bossRecords.TryGetValue(key, out record))
				{
					long hp = BossHp(model);
					record = new PBInstMenpaiBossRecord { id = NewUid(), date = now.ToString("yyyy-MM-dd"), bossDictId = model.id, totalHP = hp, remaindHp = hp };
					bossRecords[key] = record;
					bossRanks[record.id] = new Dictionary<long, PBInstMenpaiBossDateRank>();
				}
				return record;
			}
			return null;
		}

		/// <summary>The boss enemy's hp, or its hero's hp at the enemy's level.</summary>
		long BossHp(DictMenpaiboss.Model model)
		{
			DictChapterCopy.Model copy;
			DictChapterEnemy.Model enemy;
			DictHeroHero.Model hero;
			if (!tables.copy.Dict.TryGetValue(model.copyId, out copy) || copy.enemy_id.Count == 0 || !tables.enemy.Dict.TryGetValue(copy.enemy_id[0], out enemy))
			{
				return 1000000;
			}
			if (enemy.hp > 0)
			{
				return enemy.hp;
			}
			hero = tables.hero.GetModel(enemy.hero_id);
			return hero != null ? (long)(hero.hp + hero.hp_lev * Math.Max(0, enemy.level - 1)) : 1000000;
		}

		PBInstMenpaiBossDateRank SelfBossData(ServerPlayer p, PBInstMenpaiBossRecord record)
		{
			if (record == null)
			{
				return null;
			}
			Dictionary<long, PBInstMenpaiBossDateRank> ranks = bossRanks[record.id];
			PBInstMenpaiBossDateRank self;
			if (!ranks.TryGetValue(p.instPlayer.id, out self))
			{
				self = new PBInstMenpaiBossDateRank { id = NewUid(), pid = p.instPlayer.id, bossRecordId = record.id };
				ranks[p.instPlayer.id] = self;
			}
			List<PBInstMenpaiBossDateRank> order = ranks.Values.OrderByDescending(r => r.damage).ToList();
			for (int i = 0; i < order.Count; i++)
			{
				order[i].ranknum = i + 1;
			}
			return self;
		}

		PBInstMenpaiBossRecord RequireBoss()
		{
			PBInstMenpaiBossRecord record = CurrentBoss();
			if (record == null)
			{
				throw new ServerError("no_boss", "no sect boss now");
			}
			return record;
		}

		SCMenpaiBossGet BossGet(ServerPlayer p)
		{
			PBInstMenpaiBossRecord record = CurrentBoss();
			return new SCMenpaiBossGet { currentBossRrward = record, selfData = SelfBossData(p, record) };
		}

		SCMenpaiBossRankGet BossRank(ServerPlayer p)
		{
			PBInstMenpaiBossRecord record = CurrentBoss();
			SCMenpaiBossRankGet sc = new SCMenpaiBossRankGet();
			sc.currentBossRrward = record;
			if (record != null)
			{
				SelfBossData(p, record);
				foreach (PBInstMenpaiBossDateRank rank in bossRanks[record.id].Values.OrderBy(r => r.ranknum))
				{
					sc.customMenpaiBossRankInfos.Add(new CustomMenpaiBossRankInfo { instplayers = Custom(players[rank.pid]), pbInstMenpaiBossDateRank = rank });
				}
			}
			return sc;
		}

		/// <summary>Checks count and cool-down, takes the client's damage off the boss, answers the new ranking.</summary>
		SCMenpaiBossRankGet BossBattle(ServerPlayer p, CSMenpaiBossRankStartBattle cs)
		{
			PBInstMenpaiBossRecord record = RequireBoss();
			PBInstMenpaiBossDateRank self = SelfBossData(p, record);
			if (record.remaindHp <= 0)
			{
				throw new ServerError("boss_dead", "the boss is defeated");
			}
			long coolDown = tables.ConfigInt("menpaiBossCoolDown", 60) * 1000L;
			if (Now - self.lastAttackTime < coolDown)
			{
				throw new ServerError("cool_down", "boss battle cooling down");
			}
			if (self.battleNum >= BossMaxCount(record) + self.buyCount)
			{
				throw new ServerError("no_count", "no boss battles left");
			}
			long damage = Math.Max(0, Math.Min(cs.damage, record.remaindHp));
			record.remaindHp -= damage;
			record.leatestPid = p.instPlayer.id;
			self.damage += damage;
			self.battleNum++;
			self.lastAttackTime = Now;
			self.lastAttackTimeStr = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			return BossRank(p);
		}

		int BossMaxCount(PBInstMenpaiBossRecord record)
		{
			DictMenpaiboss.Model model = tables.menpaiBoss.GetModel(record.bossDictId);
			DictChapterCopy.Model copy;
			DictChapterChapter.Model chapter;
			if (model != null && tables.copy.Dict.TryGetValue(model.copyId, out copy) && tables.chapter.Dict.TryGetValue(copy.chapter_id, out chapter))
			{
				return chapter.max_cout;
			}
			return 0;
		}

		/// <summary>Takes ruby (prop "ruby"); refuses when the player has too little.</summary>
		PBInstPlayerProp PayRuby(ServerPlayer p, int cost)
		{
			PBInstPlayerProp ruby = p.Prop("ruby");
			if (ruby == null || ruby.totalCount < cost)
			{
				throw new ServerError("no_ruby", "not enough ruby");
			}
			ruby.totalCount -= cost;
			ruby.dayliCount -= cost;
			ruby.dailyDesCount -= cost;
			return ruby;
		}

		SCResetMenpaiBossCoolDown BossResetCoolDown(ServerPlayer p)
		{
			PBInstMenpaiBossDateRank self = SelfBossData(p, RequireBoss());
			SCResetMenpaiBossCoolDown sc = new SCResetMenpaiBossCoolDown();
			sc.updateInstPlayerProps.Add(PayRuby(p, tables.ConfigInt("menpaiBossResetCoolDownCostRuby", 20)));
			self.lastAttackTime = 0;
			sc.selfData = self;
			return sc;
		}

		SCBuyMenpaiBossCount BossBuyCount(ServerPlayer p)
		{
			PBInstMenpaiBossDateRank self = SelfBossData(p, RequireBoss());
			SCBuyMenpaiBossCount sc = new SCBuyMenpaiBossCount();
			sc.updateInstPlayerProps.Add(PayRuby(p, settings.menpaiBossBuyCountRuby));
			self.buyCount++;
			sc.selfData = self;
			return sc;
		}

		/// <summary>A damage tier reached and not yet taken: marked taken ('&'-joined ids), reward sent by mail.</summary>
		SCGetMenpaiDamageReward BossDamageReward(ServerPlayer p, CSGetMenpaiDamageReward cs)
		{
			PBInstMenpaiBossRecord record = RequireBoss();
			PBInstMenpaiBossDateRank self = SelfBossData(p, record);
			DictMenpaibossDamageReward.Model model = tables.menpaiDamageReward.GetModel(cs.damageRewardId);
			if (model == null)
			{
				throw new ServerError("no_reward", "no damage reward " + cs.damageRewardId);
			}
			List<string> taken = (self.damageRewardGetInfo ?? string.Empty).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			if (taken.Contains(model.id.ToString()))
			{
				throw new ServerError("reward_taken", "damage reward already taken");
			}
			if (self.damage < model.dmgPercent * record.totalHP)
			{
				throw new ServerError("not_reached", "damage too low");
			}
			taken.Add(model.id.ToString());
			self.damageRewardGetInfo = string.Join("&", taken);
			SendMail(p, "门派首领伤害奖励", "门派首领伤害达到" + (model.dmgPercent * 100) + "%的奖励", tables.RewardText(model.rewards));
			return new SCGetMenpaiDamageReward { selfData = self };
		}
	}
}
