/*
 * The task table keyed by string id. Tasks come in groups (group) whose members follow each other
 * by order (1, 2, ...), so TaskDict[group][n] is the task after the one with order n. task_type
 * ("day", "main", "menpai") says which tab of the task page a group belongs to.
 */
using System.Collections.Generic;
using System.Linq;

public class DictRewardTask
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
			UnityEngine.Debug.LogError("DictRewardTask m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictRewardTask error id:" + id);
		return null;
	}

	/// <summary>
	/// Every task group by name, each list by order.
	/// </summary>
	public Dictionary<string, List<Model>> TaskDict;
	/// <summary>
	/// The groups of daily tasks (task_type day).
	/// </summary>
	public Dictionary<string, List<Model>> dayTaskDict;
	/// <summary>
	/// The groups of main tasks (task_type main).
	/// </summary>
	public Dictionary<string, List<Model>> mainTaskDict;
	/// <summary>
	/// The groups of sect tasks (task_type menpai).
	/// </summary>
	public Dictionary<string, List<Model>> menpaiTaskDict;

	void InitTaskDicts()
	{
		TaskDict = new Dictionary<string, List<Model>>();
		dayTaskDict = new Dictionary<string, List<Model>>();
		mainTaskDict = new Dictionary<string, List<Model>>();
		menpaiTaskDict = new Dictionary<string, List<Model>>();
		foreach (Model model in m_list.OrderBy(m => m.order))
		{
			List<Model> group;
			if (!TaskDict.TryGetValue(model.group, out group))
			{
				group = new List<Model>();
				TaskDict.Add(model.group, group);
				if (model.task_type == "day")
				{
					dayTaskDict.Add(model.group, group);
				}
				else if (model.task_type == "main")
				{
					mainTaskDict.Add(model.group, group);
				}
				else if (model.task_type == "menpai")
				{
					menpaiTaskDict.Add(model.group, group);
				}
			}
			group.Add(model);
		}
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
		return "dict_reward_task.txt";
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
			model.group = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["group"]]);
			model.order = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["order"]]);
			model.task_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["task_type"]]);
			model.trigger_enum = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["trigger_enum"]]);
			model.target_class = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["target_class"]]);
			model.class_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["class_id"]]);
			model.prop_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["prop_id"]]);
			model.obj_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["obj_id"]]);
			model.obj_num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["obj_num"]]);
			model.title = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["title"]]);
			model.detail = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["detail"]]);
			model.rewards = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["rewards"]]);
			model.action_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["action_type"]]);
			model.action_params = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["action_params"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictRewardTask Parse:Same Key = " + model.id);
			}
		}
		InitTaskDicts();
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string group;
		public int order;
		public string task_type;
		public int trigger_enum; // DictRewardTaskTriggerEnum
		public string target_class;
		public string class_id;
		public string prop_id;
		public string obj_id;
		public int obj_num;
		public string title;
		public string detail;
		public List<string> rewards;
		public string action_type;
		public List<string> action_params;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
