/*
 * The difficulties of the pata (tower) groups keyed by int id: each row names the chapter (name
 * holds the chapter id) played at one difficulty of group; a group's rows in file order are its
 * difficulties 1, 2, ...
 */
using System.Collections.Generic;

public class DictChapterPataDiff
{
	Dictionary<int, Model> m_dict;
	List<Model> m_list;
	Dictionary<int, List<Model>> m_groupIndex;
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
	/// Logs and returns null before loading and for an unknown id.
	/// </summary>
	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictChapterPataDiff m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictChapterPataDiff error id:" + id);
		return null;
	}

	/// <summary>
	/// The difficulties of pata group group in file order; an unknown group gives an empty list.
	/// </summary>
	public List<Model> GetListByGroup(int group)
	{
		List<Model> list;
		if (m_groupIndex != null && m_groupIndex.TryGetValue(group, out list))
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
		return "dict_chapter_pata_diff.txt";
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
			model.group = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["group"]]);
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictChapterPataDiff Parse:Same Key = " + model.id);
			}
		}
		m_groupIndex = new Dictionary<int, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_groupIndex.TryGetValue(item.group, out group))
			{
				group = new List<Model>();
				m_groupIndex.Add(item.group, group);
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
		public int id;
		public int group;
		public string name; // chapter id

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
