/*
 * Star abilities keyed by string id: when hero_id (a girl) reaches hero_star, ability abilityId is
 * added to the hero advance_hero_id.
 */
using System.Collections.Generic;
using System.Linq;

public class DictHeroStarAbility
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	/// <summary>
	/// Groups rows by hero_id, with each group sorted by ascending hero_star. It is built after the
	/// parse loop from the list, so rows dropped as duplicate ids never appear here.
	/// </summary>
	Dictionary<string, List<Model>> m_hero_idIndex;
	/// <summary>
	/// Groups rows by advance_hero_id, with each group in file order rather than star order.
	/// </summary>
	Dictionary<string, List<Model>> m_advance_hero_idIndex;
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
			UnityEngine.Debug.LogError("DictHeroStarAbility m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictHeroStarAbility error id:" + id);
		return null;
	}

	/// <summary>
	/// The star abilities hero_id unlocks, by hero_star; none gives an empty list.
	/// </summary>
	public List<Model> GetModelByHero(string hero_id)
	{
		List<Model> list;
		// Before parsing, the index is null, so this returns an empty list without logging, unlike
		// GetModel. A found group is the stored list, so changes to it persist. The empty list is
		// new on every call, so adding to it stores nothing.
		if (m_hero_idIndex != null && m_hero_idIndex.TryGetValue(hero_id, out list))
		{
			return list;
		}
		return new List<Model>();
	}

	/// <summary>
	/// The star abilities that go to hero advance_hero_id; none gives an empty list.
	/// </summary>
	public List<Model> GetModelByAdvanceHeroId(string advance_hero_id)
	{
		List<Model> list;
		// Follows the same rule as GetModelByHero: a found group is the live stored list, while an
		// unknown id or an unparsed table gives a new empty list.
		if (m_advance_hero_idIndex != null && m_advance_hero_idIndex.TryGetValue(advance_hero_id, out list))
		{
			return list;
		}
		return new List<Model>();
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		if (!path.EndsWith("/"))
		{
			path += "/";
		}
		path += GetFileName();
		// DoParse is handed to the reader as the callback that fills the dictionary, the list and
		// both indexes.
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_hero_star_ability.txt";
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
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.hero_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hero_id"]]);
			model.advance_hero_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["advance_hero_id"]]);
			model.hero_star = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["hero_star"]]);
			model.abilityId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["abilityId"]]);
			model.desc = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["desc"]]);
			// The first row with a given id wins. A later duplicate is logged and left out of the
			// dictionary, the list and, through the list, both indexes.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictHeroStarAbility Parse:Same Key = " + model.id);
			}
		}
		m_hero_idIndex = new Dictionary<string, List<Model>>();
		// OrderBy is a stable sort, so rows with equal hero_star keep file order. For one hero
		// whose rows have stars 3, 1 and 2 in file order, the group becomes 1, 2, 3.
		foreach (Model item in m_list.OrderBy(m => m.hero_star))
		{
			List<Model> group;
			if (!m_hero_idIndex.TryGetValue(item.hero_id, out group))
			{
				group = new List<Model>();
				m_hero_idIndex.Add(item.hero_id, group);
			}
			group.Add(item);
		}
		m_advance_hero_idIndex = new Dictionary<string, List<Model>>();
		// Iterates the unsorted list, so these groups keep file order even when stars are out of
		// sequence.
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_advance_hero_idIndex.TryGetValue(item.advance_hero_id, out group))
			{
				group = new List<Model>();
				m_advance_hero_idIndex.Add(item.advance_hero_id, group);
			}
			group.Add(item);
		}
		// The callback runs only after both indexes exist, so a listener can query by hero or by
		// advance hero straight away.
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
		public string advance_hero_id;
		public int hero_star;
		public string abilityId;
		public string desc;

		/// <summary>
		/// A shallow copy, but every field is a string or an int, so changing a field on the clone
		/// leaves the table row as it was.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
