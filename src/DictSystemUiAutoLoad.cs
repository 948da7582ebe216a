/*
 * Images set on UI prefabs after loading, keyed by string id: for prefab (its lower-case name) the
 * child at path gets a sprite (type atlas: atlasOrRawName and spriteNameOrTexPath) or a texture
 * (type texture: spriteNameOrTexPath).
 */
using System.Collections.Generic;

public class DictSystemUiAutoLoad
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	Dictionary<string, List<Model>> m_prefabIndex;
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
			UnityEngine.Debug.LogError("DictSystemUiAutoLoad m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictSystemUiAutoLoad error id:" + id);
		return null;
	}

	/// <summary>
	/// The entries of prefab (lower-case name) in file order; none gives an empty list.
	/// </summary>
	public List<Model> GetModels(string prefab)
	{
		List<Model> list;
		if (m_prefabIndex != null && m_prefabIndex.TryGetValue(prefab, out list))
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
		return "dict_system_ui_auto_load.txt";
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
			model.prefab = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["prefab"]]);
			model.path = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["path"]]);
			model.type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["type"]]);
			model.atlasOrRawName = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["atlasOrRawName"]]);
			model.spriteNameOrTexPath = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["spriteNameOrTexPath"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictSystemUiAutoLoad Parse:Same Key = " + model.id);
			}
		}
		m_prefabIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_prefabIndex.TryGetValue(item.prefab, out group))
			{
				group = new List<Model>();
				m_prefabIndex.Add(item.prefab, group);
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
		public string prefab;
		public string path;
		public string type;
		public string atlasOrRawName;
		public string spriteNameOrTexPath;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
