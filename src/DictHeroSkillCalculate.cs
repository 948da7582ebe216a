/*
 * Damage formulas keyed by string id. A formula is the group of rows sharing cal_group_id, worked
 * out in file order: each row combines a left and a right value with cal_operator, and a later row
 * can read an earlier row's result by its place in the group (gongshi_order 1, 2, ...).
 */
using System.Collections.Generic;

public class DictHeroSkillCalculate
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	Dictionary<string, List<Model>> m_cal_group_idIndex;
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
			UnityEngine.Debug.LogError("DictHeroSkillCalculate m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictHeroSkillCalculate error id:" + id);
		return null;
	}

	/// <summary>
	/// The rows of formula cal_group_id in file order; an unknown formula gives an empty list.
	/// </summary>
	public List<Model> GetModels(string cal_group_id)
	{
		List<Model> list;
		if (m_cal_group_idIndex != null && m_cal_group_idIndex.TryGetValue(cal_group_id, out list))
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
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_hero_skill_calculate.txt";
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
			model.cal_group_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["cal_group_id"]]);
			model.left_target = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["left_target"]]);
			model.left = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["left"]]);
			model.cal_operator = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["cal_operator"]]);
			model.right_target = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["right_target"]]);
			model.right = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["right"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictHeroSkillCalculate Parse:Same Key = " + model.id);
			}
		}
		m_cal_group_idIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_cal_group_idIndex.TryGetValue(item.cal_group_id, out group))
			{
				group = new List<Model>();
				m_cal_group_idIndex.Add(item.cal_group_id, group);
			}
			group.Add(item);
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string cal_group_id;
		public string left_target;
		public string left;
		public string cal_operator;
		public string right_target;
		public string right;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
