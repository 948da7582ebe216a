/*
 * The goods (items) table keyed by string id; good_type holds a DictGoodTypeEnum name.
 */
using System.Collections.Generic;

/// <summary>
/// Loads dict_good.txt into a string-keyed dictionary, a list in file order and an index from
/// good_type to the goods of that type. Load appends the file name to the folder path and hands
/// DoParse to DictFileReader, which runs it at once. DoParse reads every row and drops duplicate
/// ids. It then groups the kept rows by good_type and finally calls the load callback. GetModel and
/// GetGoodsByType read these collections, so both give their empty answers until Load has run.
/// </summary>
public class DictGood
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	Dictionary<string, List<Model>> m_good_typeIndex;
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
			UnityEngine.Debug.LogError("DictGood m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictGood error id:" + id);
		return null;
	}

	/// <summary>
	/// Goods of the given good_type in file order; none gives an empty list.
	/// </summary>
	public List<Model> GetGoodsByType(string good_type)
	{
		List<Model> list;
		// Unlike GetModel, this logs nothing: before loading, or for an unknown type, it returns a
		// new empty list. On a hit it returns the index's own list, so adding to or removing from
		// that list changes later results.
		if (m_good_typeIndex != null && m_good_typeIndex.TryGetValue(good_type, out list))
		{
			return list;
		}
		return new List<Model>();
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		// A folder given as "data" becomes "data/dict_good.txt"; a folder that already ends in a
		// slash is used as is.
		if (!path.EndsWith("/"))
		{
			path += "/";
		}
		path += GetFileName();
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_good.txt";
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
			// Each cell is found by its header name. If a column is missing from the header, the
			// typeName2Index lookup throws KeyNotFoundException and the load callback is never
			// reached.
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.good_name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["good_name"]]);
			model.good_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["good_type"]]);
			model.qulity = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["qulity"]]);
			model.good_icon = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["good_icon"]]);
			model.icon_from = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["icon_from"]]);
			model.has_suipian_frame = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["has_suipian_frame"]]);
			model.suit_hero_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["suit_hero_id"]]);
			model.add_exp = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["add_exp"]]);
			model.abilityId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["abilityId"]]);
			model.good_produce = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["good_produce"]]);
			model.story = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["story"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictGood Parse:Same Key = " + model.id);
			}
		}
		// The index is built only after the loop, so it holds just the kept rows. Walking m_list
		// keeps each type's goods in file order.
		m_good_typeIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_good_typeIndex.TryGetValue(item.good_type, out group))
			{
				group = new List<Model>();
				m_good_typeIndex.Add(item.good_type, group);
			}
			group.Add(item);
		}
		// This is reached even when the file was missing, since the reader then yields no rows and
		// all three collections are simply empty.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string good_name;
		public string good_type;
		public int qulity;
		public string good_icon;
		public string icon_from; // hero, equip or empty: which atlas good_icon is in
		public int has_suipian_frame;
		public string suit_hero_id; // hero, girl or equip made from this piece
		public int add_exp;
		public string abilityId;
		public string good_produce;
		public string story;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
