/*
 * Skill levels keyed by level: the coin and skill points that raising a skill from that level
 * costs.
 */
using System.Collections.Generic;

public class DictHeroSkillLev
{
	/// <summary>
	/// Keyed by the id column parsed as an int. It is null until DoParse runs, and each parse
	/// replaces it with a new dictionary.
	/// </summary>
	Dictionary<int, Model> m_dict;
	List<Model> m_list;
	DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

	/// <summary>
	/// Returns the stored list itself, not a copy, in file order with duplicate ids left out.
	/// Anything a caller changes in it is seen by every other reader. It is null before parsing.
	/// </summary>
	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// Logs and returns null before loading and for an unknown id.
	/// </summary>
	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictHeroSkillLev m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictHeroSkillLev error id:" + id);
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		// Adds the separator only when it is missing, so "Dict" and "Dict/" both become
		// "Dict/dict_hero_skill_lev.txt". A null path throws at EndsWith before anything is read.
		if (!path.EndsWith("/"))
		{
			path += "/";
		}
		path += GetFileName();
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_hero_skill_lev.txt";
	}

	void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
			if (fields == null || fields.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["id"]]);
			// Both costs are parsed as long, so values beyond the int range still fit.
			model.cost_coin = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["cost_coin"]]);
			model.cost_point = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["cost_point"]]);
			// The first row with a given id wins. A later row with the same id is logged and kept
			// out of both collections, so Dict and the list always hold the same rows.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictHeroSkillLev Parse:Same Key = " + model.id);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public int id;
		public long cost_coin;
		public long cost_point;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
