/*
 * What building (advancing or compounding) an equip costs, keyed by string id: one row per cost
 * item of the target equip equip_id. A row whose cost is an equip or a good also tells what that
 * equip or good can be made into.
 */
using System.Collections.Generic;

public class DictEquipEquipCbaCost
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	Dictionary<string, List<Model>> m_equip_idIndex;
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
			UnityEngine.Debug.LogError("DictEquipEquipCbaCost m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictEquipEquipCbaCost error id:" + id);
		return null;
	}

	/// <summary>
	/// The cost items of building equip equip_id; none gives an empty list.
	/// </summary>
	public List<Model> GetModelsByTargetEquipId(string equip_id)
	{
		List<Model> list;
		if (m_equip_idIndex != null && m_equip_idIndex.TryGetValue(equip_id, out list))
		{
			return list;
		}
		return new List<Model>();
	}

	/// <summary>
	/// The cost rows that use equip equipId, i.e. the equips it can be advanced into.
	/// </summary>
	public List<Model> GetTargetEquipsFormEquipId(string equipId)
	{
		return GetModelsByCost("equip", equipId);
	}

	/// <summary>
	/// The cost rows that use good goodId, i.e. the equips it can be made into.
	/// </summary>
	public List<Model> GetTargetEquipsFormGoodId(string goodId)
	{
		return GetModelsByCost("good", goodId);
	}

	List<Model> GetModelsByCost(string classId, string objId)
	{
		List<Model> list = new List<Model>();
		foreach (Model model in m_list)
		{
			if (model.cost_classId == classId && model.cost_objId == objId)
			{
				list.Add(model);
			}
		}
		return list;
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
		return "dict_equip_equip_cba_cost.txt";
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
			model.equip_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["equip_id"]]);
			model.cost_classId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["cost_classId"]]);
			model.cost_propId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["cost_propId"]]);
			model.cost_objId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["cost_objId"]]);
			model.cost_num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["cost_num"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictEquipEquipCbaCost Parse:Same Key = " + model.id);
			}
		}
		m_equip_idIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_equip_idIndex.TryGetValue(item.equip_id, out group))
			{
				group = new List<Model>();
				m_equip_idIndex.Add(item.equip_id, group);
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
		public string equip_id; // the equip built
		public string cost_classId;
		public string cost_propId;
		public string cost_objId;
		public int cost_num;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
