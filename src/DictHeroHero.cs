/*
 * The hero table: heroes, girls and monsters (hero_class 2, 1, 0) keyed by string id, with their
 * base and per-level attributes. GetInistSelectHeros gives the heroes offered when a new player
 * picks the main hero, GetPlayerSortGirls every girl in the order of GrowFun.SortGirls, and
 * GerHeroSKillModels the skills of a hero from the skill table.
 */
using System.Collections.Generic;

/// <summary>
/// Loads dict_hero_hero.txt into a string-keyed dictionary and a list in file order, then answers
/// queries over that list. Load builds the path, and DictFileReader runs DoParse at once; DoParse
/// fills both collections and calls the load callback with the file name. GetInistSelectHeros and
/// GetPlayerSortGirls scan m_list on each call and return new lists, so they need Load first.
/// GerHeroSKillModels does not read this table at all; it defers to the skill table held by
/// DictDataManager.Instance.
/// </summary>
public class DictHeroHero
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public Dictionary<string, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// Logs and returns null before loading and for an unknown id.
	/// </summary>
	public Model GetModel(string id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictHeroHero m_dict Is Null");
			return null;
		}
		Model model;
		// If id is null, TryGetValue throws ArgumentNullException instead of reaching the log line
		// below.
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictHeroHero error id:" + id);
		return null;
	}

	/// <summary>
	/// Heroes a new player may pick as the main hero (is_inist_select 1), in file order.
	/// </summary>
	public List<Model> GetInistSelectHeros()
	{
		List<Model> list = new List<Model>();
		// Load must run first, because m_list is only set by DoParse. The scan is linear and
		// builds a new list on each call, so callers may change the result freely.
		foreach (Model model in m_list)
		{
			if (model.is_inist_select == 1)
			{
				list.Add(model);
			}
		}
		return list;
	}

	/// <summary>
	/// Every girl (hero_class 1), sorted for the player by GrowFun.SortGirls: owned first, then by
	/// quality, level and star.
	/// </summary>
	public List<Model> GetPlayerSortGirls()
	{
		List<Model> list = new List<Model>();
		foreach (Model model in m_list)
		{
			// Only rows whose hero_class equals the girl value of DictHeroHeroClassEnum are taken;
			// monsters and heroes are skipped.
			if (model.hero_class == (int)DictHeroHeroClassEnum.girl)
			{
				list.Add(model);
			}
		}
		// The sort is applied to the freshly built list, so m_list keeps file order whatever order
		// SortGirls produces.
		Grow.GrowFun.SortGirls(list);
		return list;
	}

	/// <summary>
	/// The skills of hero id, from the skill table.
	/// </summary>
	public List<DictHeroSkill.Model> GerHeroSKillModels(string id)
	{
		// This returns whatever DictHeroSkill.GetModels gives: the skill table's own list for this
		// hero, ordered by order. If the hero has no skills or the skill table is not loaded yet,
		// it returns a new empty list.
		return DictDataManager.Instance.dictHeroSkill.GetModels(id);
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// The callback is set before the reader is created, because the reader calls DoParse, and
		// so this callback, from within its constructor.
		m_loadFinishedCallBack = callBack;
		if (!path.EndsWith("/"))
		{
			path += "/";
		}
		path += GetFileName();
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_hero_hero.txt";
	}

	void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<string, Model>();
		m_list = new List<Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
			if (fields == null || fields.Length == 0)
			{
				break;
			}
			Model model = new Model();
			// Every column named here must exist in the header. Otherwise the typeName2Index
			// lookup throws KeyNotFoundException, and the exception leaves DoParse before the load
			// callback runs.
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			model.hero_class = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["hero_class"]]);
			model.hero_type = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["hero_type"]]);
			model.qulity = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["qulity"]]);
			model.menpai = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["menpai"]]);
			model.is_inist_select = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["is_inist_select"]]);
			model.hero_icon = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hero_icon"]]);
			model.resoure_name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["resoure_name"]]);
			model.hero_story = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hero_story"]]);
			// audio_clip and weapon_type are list columns, each turned into a List<string> by
			// ParseArrayString.
			model.audio_clip = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["audio_clip"]]);
			model.weapon_type = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["weapon_type"]]);
			model.star_up_good_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["star_up_good_id"]]);
			model.summon_cost_good_num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["summon_cost_good_num"]]);
			model.resolve_hero_val = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["resolve_hero_val"]]);
			// The stats come in pairs, a value and its _lev companion, all held as double;
			// attack_speed has no _lev column.
			model.attack = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["attack"]]);
			model.attack_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["attack_lev"]]);
			model.defence = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["defence"]]);
			model.defence_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["defence_lev"]]);
			model.hp = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["hp"]]);
			model.hp_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["hp_lev"]]);
			model.mp = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["mp"]]);
			model.mp_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["mp_lev"]]);
			model.shenfa = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["shenfa"]]);
			model.shenfa_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["shenfa_lev"]]);
			model.jingu = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["jingu"]]);
			model.jingu_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["jingu_lev"]]);
			model.neili = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["neili"]]);
			model.neili_lev = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["neili_lev"]]);
			model.attack_speed = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["attack_speed"]]);
			// When an id repeats, the earliest row is kept and the later one is logged and dropped
			// from both Dict and getList.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictHeroHero Parse:Same Key = " + model.id);
			}
		}
		// This fires only after both collections are complete, so a listener can query this table
		// straight away.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string name;
		public int hero_class; // 0 monster, 1 girl, 2 hero (DictHeroHeroClassEnum)
		public int hero_type; // DictHeroHeroTypeEnum
		public int qulity;
		public int menpai;
		public int is_inist_select; // 1 = offered as a starting hero
		public string hero_icon;
		public string resoure_name;
		public string hero_story;
		public List<string> audio_clip;
		public List<string> weapon_type;
		public string star_up_good_id;
		public int summon_cost_good_num;
		public int resolve_hero_val;
		public double attack;
		public double attack_lev;
		public double defence;
		public double defence_lev;
		public double hp;
		public double hp_lev;
		public double mp;
		public double mp_lev;
		public double shenfa;
		public double shenfa_lev;
		public double jingu;
		public double jingu_lev;
		public double neili;
		public double neili_lev;
		public double attack_speed;

		/// <summary>
		/// This is a shallow copy: the clone and the original share the audio_clip and weapon_type
		/// lists.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
