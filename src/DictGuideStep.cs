/*
 * The steps of the guide keyed by guide_step_id: the action a step performs (type, sub type and
 * arguments) and the guide conditions (DictGuideCondition ids) it waits for.
 */
using System.Collections.Generic;

/// <summary>
/// Loads dict_guide_step.txt into a dictionary keyed by guide_step_id and a list in file order.
/// DictFileReader calls DoParse during Load. DoParse turns each row into a Model, parsing
/// action_args as a string list and conditions as an int list. Once every row is stored, it reports
/// the file name to the load callback.
/// </summary>
public class DictGuideStep
{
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

	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// Logs and returns null before loading and for an unknown guide_step_id.
	/// </summary>
	public Model GetModel(int guide_step_id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictGuideStep m_dict Is Null");
			return null;
		}
		Model model;
		// The lookup uses the step's own id column, not the row's position in the file.
		if (m_dict.TryGetValue(guide_step_id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictGuideStep error id:" + guide_step_id);
		return null;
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
		return "dict_guide_step.txt";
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
			model.guide_step_id = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["guide_step_id"]]);
			model.desc = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["desc"]]);
			model.action_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["action_type"]]);
			model.action_sub_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["action_sub_type"]]);
			model.action_args = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["action_args"]]);
			model.conditions = DictTypeConvert.ParseArrayInt(fields[fileReader.typeName2Index["conditions"]]);
			// Only the first row with a given guide_step_id is kept; later ones are logged and
			// appear in neither Dict nor getList.
			if (!m_dict.ContainsKey(model.guide_step_id))
			{
				m_dict.Add(model.guide_step_id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictGuideStep Parse:Same Key = " + model.guide_step_id);
			}
		}
		// This is called once, after every row is stored, so a listener can already look up any
		// step.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public int guide_step_id;
		public string desc;
		public string action_type;
		public string action_sub_type;
		public List<string> action_args;
		public List<int> conditions;

		/// <summary>
		/// MemberwiseClone is shallow: the copy shares the action_args and conditions lists with
		/// the original, so changing those lists through either object changes both.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
