/*
 * The skill table keyed by string id. Each skill belongs to a hero (hero_id) and is unlocked at
 * hero_star; GetModels lists a hero's skills by order.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Loads dict_hero_skill.txt into a string-keyed dictionary, a list in file order and an index from
/// hero_id to that hero's skills. DictFileReader runs DoParse during Load. DoParse parses every row
/// and drops repeated ids. It then walks the kept rows sorted by order to build the index, and only
/// after that calls the load callback. GetModels reads the index, and
/// DictHeroHero.GerHeroSKillModels gets a hero's skills through it.
/// </summary>
public class DictHeroSkill
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	Dictionary<string, List<Model>> m_hero_idIndex;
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
			UnityEngine.Debug.LogError("DictHeroSkill m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictHeroSkill error id:" + id);
		return null;
	}

	/// <summary>
	/// The skills of hero hero_id by order; a hero without skills gives an empty list.
	/// </summary>
	public List<Model> GetModels(string hero_id)
	{
		List<Model> list;
		// The result is never null: before Load, or for a hero with no rows, a new empty list
		// comes back without logging. On a hit it returns the index's own list, so changing that
		// list changes what later calls see.
		if (m_hero_idIndex != null && m_hero_idIndex.TryGetValue(hero_id, out list))
		{
			return list;
		}
		return new List<Model>();
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// The callback is stored before the reader is constructed, because the reader invokes
		// DoParse, which ends by calling it, from inside its constructor.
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
		return "dict_hero_skill.txt";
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
			// Cells are found by header name, so the column order in the file does not matter, but
			// every name used here must be present.
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.hero_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hero_id"]]);
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			model.detail = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["detail"]]);
			model.order = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["order"]]);
			model.hero_star = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["hero_star"]]);
			model.skill_icon = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["skill_icon"]]);
			model.skill_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["skill_type"]]);
			model.skill_trigger = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["skill_trigger"]]);
			model.SelectStrategy = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["SelectStrategy"]]);
			model.target = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["target"]]);
			model.cd = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["cd"]]);
			model.before_time = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["before_time"]]);
			model.skill_time = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["skill_time"]]);
			model.dmg_factor = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["dmg_factor"]]);
			model.dmg_factor_lev = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["dmg_factor_lev"]]);
			model.fashu = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["fashu"]]);
			model.skill_calculate = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["skill_calculate"]]);
			model.buff_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["buff_id"]]);
			model.buff_radio_gongshi = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["buff_radio_gongshi"]]);
			model.abilityid = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["abilityid"]]);
			model.abilityid_lev = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["abilityid_lev"]]);
			model.release_effect = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["release_effect"]]);
			model.project_effect = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["project_effect"]]);
			model.hit_effect = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hit_effect"]]);
			model.hit_prefab = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hit_prefab"]]);
			// The first row with an id wins; later duplicates are logged and kept out of m_list,
			// so they never reach the hero index either.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictHeroSkill Parse:Same Key = " + model.id);
			}
		}
		m_hero_idIndex = new Dictionary<string, List<Model>>();
		// OrderBy is a stable sort, so skills with equal order keep their file order. Example: if
		// a hero's rows appear in the file with order 3, 1, 1, its list holds the first order-1
		// row, then the second order-1 row, then the order-3 row. m_list itself stays in file
		// order.
		foreach (Model item in m_list.OrderBy(m => m.order))
		{
			List<Model> group;
			// The first skill seen for a hero creates its group; since rows arrive sorted, each
			// group ends up sorted by order too.
			if (!m_hero_idIndex.TryGetValue(item.hero_id, out group))
			{
				group = new List<Model>();
				m_hero_idIndex.Add(item.hero_id, group);
			}
			group.Add(item);
		}
		// The callback runs after the index is built, so GetModels already works inside it.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string hero_id;
		public string name;
		public string detail;
		public int order;
		public int hero_star;
		public string skill_icon;
		public string skill_type;
		public string skill_trigger;
		public int SelectStrategy; // Battle.Logic.SelectTargetStrategy
		public int target; // Battle.Logic.SelectTargetType
		public int cd;
		public double before_time;
		public double skill_time;
		public int dmg_factor;
		public int dmg_factor_lev;
		public int fashu;
		public string skill_calculate;
		public string buff_id;
		public string buff_radio_gongshi;
		public string abilityid;
		public string abilityid_lev;
		public string release_effect;
		public string project_effect;
		public string hit_effect;
		public string hit_prefab;

		/// <summary>
		/// MemberwiseClone copies every field, and all of them are strings, ints or doubles, so the
		/// clone can be changed without touching the table's row.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
