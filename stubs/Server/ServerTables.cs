// Stands in for the game server's copy of the data tables: the shipped Dict files read with the table classes' own Load.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServerStub
{
	/// <summary>
	/// The tables the server needs, each a new instance (not DictDataManager's, which the client owns).
	/// </summary>
	public class ServerTables
	{
		public readonly DictPlayerProp playerProp = new DictPlayerProp();
		public readonly DictChapterChapter chapter = new DictChapterChapter();
		public readonly DictChapterCopy copy = new DictChapterCopy();
		public readonly DictChapterEnemy enemy = new DictChapterEnemy();
		public readonly DictShopType shopType = new DictShopType();
		public readonly DictRewardTask task = new DictRewardTask();
		public readonly DictHeroHero hero = new DictHeroHero();
		public readonly DictHeroSkill heroSkill = new DictHeroSkill();
		public readonly DictEquipEquipSkill equipSkill = new DictEquipEquipSkill();
		public readonly DictMenpaiboss menpaiBoss = new DictMenpaiboss();
		public readonly DictMenpaibossDamageReward menpaiDamageReward = new DictMenpaibossDamageReward();
		public readonly DictReward reward = new DictReward();
		public readonly DictSystemConfig systemConfig = new DictSystemConfig();

		public ServerTables(string dir)
		{
			if (!Path.IsPathRooted(dir))
			{
				dir = Path.Combine(AppContext.BaseDirectory, dir);
			}
			playerProp.Load(dir, null);
			chapter.Load(dir, null);
			copy.Load(dir, null);
			enemy.Load(dir, null);
			shopType.Load(dir, null);
			task.Load(dir, null);
			hero.Load(dir, null);
			heroSkill.Load(dir, null);
			equipSkill.Load(dir, null);
			menpaiBoss.Load(dir, null);
			menpaiDamageReward.Load(dir, null);
			reward.Load(dir, null);
			systemConfig.Load(dir, null);
		}

		/// <summary>Every player prop name: the prop table's rows and DictPlayerPropEnum's names.</summary>
		public List<string> PropIds()
		{
			List<string> ids = new List<string>();
			foreach (DictPlayerProp.Model model in playerProp.getList())
			{
				ids.Add(model.id);
			}
			foreach (string name in Enum.GetNames(typeof(DictPlayerPropEnum)))
			{
				if (name != "MAX_COUNT" && !ids.Contains(name))
				{
					ids.Add(name);
				}
			}
			return ids;
		}

		/// <summary>The skill ids of a hero (skill table) or of an equip (equip skill table).</summary>
		public List<string> HeroSkillIds(string heroId)
		{
			List<string> ids = new List<string>();
			foreach (DictHeroSkill.Model model in heroSkill.GetModels(heroId))
			{
				ids.Add(model.id);
			}
			return ids;
		}

		public List<string> EquipSkillIds(string equipId)
		{
			List<string> ids = new List<string>();
			List<DictEquipEquipSkill.Model> models = equipSkill.GetModels(equipId);
			if (models != null)
			{
				foreach (DictEquipEquipSkill.Model model in models)
				{
					foreach (string skill in model.skills)
					{
						if (!string.IsNullOrEmpty(skill) && !ids.Contains(skill))
						{
							ids.Add(skill);
						}
					}
				}
			}
			return ids;
		}

		public int ConfigInt(string id, int fallback)
		{
			DictSystemConfig.Model model;
			int value;
			if (systemConfig.Dict.TryGetValue(id, out model) && int.TryParse(model.val, out value))
			{
				return value;
			}
			return fallback;
		}

		/// <summary>A reward id list ("r-coin-500") as mail reward text "class,prop,obj,num#...".</summary>
		public string RewardText(IEnumerable<string> rewardIds)
		{
			List<string> parts = new List<string>();
			foreach (string id in rewardIds)
			{
				DictReward.Model model;
				if (reward.Dict.TryGetValue(id, out model))
				{
					parts.Add(model.class_id + "," + model.prop_id + "," + model.obj_id + "," + model.obj_num);
				}
			}
			return string.Join("#", parts);
		}
	}
}
