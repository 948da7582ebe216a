/*
 * The cave (dongfu) entries keyed by string id: books to study (canwu) and the retreats of each
 * dongfu_type (juling, dazuo, fuqing, yinshi, liandan), with what each needs, how many days it
 * takes and what it yields.
 */
using System.Collections.Generic;

public class DictPlayerDongfuCanwu
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	/// <summary>
	/// Groups rows by dongfu_type in file order. The order column plays no part in grouping or
	/// sorting here, so callers that need that order have to sort themselves.
	/// </summary>
	Dictionary<string, List<Model>> m_dongfu_typeIndex;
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
			UnityEngine.Debug.LogError("DictPlayerDongfuCanwu m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictPlayerDongfuCanwu error id:" + id);
		return null;
	}

	/// <summary>
	/// The entries of dongfu_type (the page's openType) in file order; none gives an empty list.
	/// </summary>
	public List<Model> getListByCanwuType(string dongfu_type)
	{
		List<Model> list;
		// A found group is the stored list, so changes to it persist. Before parsing, or for an
		// unknown type, a new empty list is returned without logging.
		if (m_dongfu_typeIndex != null && m_dongfu_typeIndex.TryGetValue(dongfu_type, out list))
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
		return "dict_player_dongfu_canwu.txt";
	}

	/// <summary>
	/// Each parse replaces the dictionary, the list and the type index with new ones, so a second
	/// Load discards the first load's rows instead of merging them.
	/// </summary>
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
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			model.dongfu_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["dongfu_type"]]);
			model.order = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["order"]]);
			model.canwu_need_goodId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["canwu_need_goodId"]]);
			// Days and cost_xiuwei_val are parsed as long, while num and workpiece_ratio are
			// parsed as int.
			model.canwu_cost_days = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["canwu_cost_days"]]);
			// This is the row's only list field, and clones share it.
			model.canwu_custom_tasks = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["canwu_custom_tasks"]]);
			model.cost_xiuwei_val = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["cost_xiuwei_val"]]);
			model.classId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["classId"]]);
			model.porpId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["porpId"]]);
			model.objId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["objId"]]);
			model.num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["num"]]);
			model.workpiece_ratio = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["workpiece_ratio"]]);
			model.canwu_detail = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["canwu_detail"]]);
			model.produce_detail = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["produce_detail"]]);
			// The first row with a given id wins. Later duplicates are logged and kept out of both
			// collections.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictPlayerDongfuCanwu Parse:Same Key = " + model.id);
			}
		}
		// Built only after the loop, so the groups contain only rows that passed the duplicate
		// check, and a type appears only if some row uses it.
		m_dongfu_typeIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_dongfu_typeIndex.TryGetValue(item.dongfu_type, out group))
			{
				group = new List<Model>();
				m_dongfu_typeIndex.Add(item.dongfu_type, group);
			}
			group.Add(item);
		}
		// The callback runs after the type index is built, so getListByCanwuType already answers
		// when it fires.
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
		public string dongfu_type;
		public int order;
		public string canwu_need_goodId;
		public long canwu_cost_days;
		public List<string> canwu_custom_tasks;
		public long cost_xiuwei_val;
		public string classId;
		public string porpId;
		public string objId;
		public int num;
		public int workpiece_ratio;
		public string canwu_detail;
		public string produce_detail;

		/// <summary>
		/// A shallow copy: canwu_custom_tasks is the same list object in the clone and in the table
		/// row, so editing it through either changes both.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
