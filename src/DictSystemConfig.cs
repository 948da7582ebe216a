/*
 * System settings keyed by name; val holds the value as text for the caller to parse.
 */
using System.Collections.Generic;

/// <summary>
/// Only a lookup by name and the row list; unlike the grouped tables there is no second index.
/// </summary>
public class DictSystemConfig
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
			UnityEngine.Debug.LogError("DictSystemConfig m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictSystemConfig error id:" + id);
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
		// The reader gets DoParse as its callback, so Dict is null and GetModel logs until it
		// runs.
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_system_config.txt";
	}

	void DoParse(DictFileReader fileReader)
	{
		// New collections on each parse, so loading again replaces the earlier settings instead of
		// merging them.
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
			// Kept as raw text, with a null cell read as empty; a caller reading a number parses
			// it itself, for example DictTypeConvert.ParseInt turning "10" into 10.
			model.val = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["val"]]);
			// The first row with a name wins; later rows with that name are logged and dropped.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictSystemConfig Parse:Same Key = " + model.id);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			// Reports the bare file name, not the full path.
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string val;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
