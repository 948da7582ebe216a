/*
 * Story dialogue keyed by string id: the lines of story story_id in file order, each spoken by
 * heroId ("player" for the player's main hero).
 */
using System.Collections.Generic;

/// <summary>
/// Every lookup stays null or empty until DoParse has run, and each Load replaces them all rather
/// than merging.
/// </summary>
public class DictRenwuStory
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	/// <summary>
	/// Built after reading, from m_list only, so a row dropped as a duplicate id never appears in a
	/// story.
	/// </summary>
	Dictionary<string, List<Model>> m_story_idIndex;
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
			UnityEngine.Debug.LogError("DictRenwuStory m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictRenwuStory error id:" + id);
		return null;
	}

	/// <summary>
	/// The lines of story story_id in file order; an unknown story gives an empty list.
	/// </summary>
	public List<Model> GetModels(string story_id)
	{
		List<Model> list;
		if (m_story_idIndex != null && m_story_idIndex.TryGetValue(story_id, out list))
		{
			// The stored list itself is returned, so a caller that changes it changes the story
			// for every later caller.
			return list;
		}
		// A new list on each call, so adding to it leaves the table unchanged.
		return new List<Model>();
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		// With path "Data" the file read is "Data/dict_renwu_story.txt"; "Data/" gets no second
		// slash.
		if (!path.EndsWith("/"))
		{
			path += "/";
		}
		path += GetFileName();
		// DoParse is handed to the reader, and parsing and the load callback run when the reader
		// calls it.
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_renwu_story.txt";
	}

	void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<string, Model>();
		m_list = new List<Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
			// A null or zero-length row ends the table.
			if (fields == null || fields.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.story_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["story_id"]]);
			model.heroId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["heroId"]]);
			model.content = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["content"]]);
			// The first row with an id wins; later rows with that id are logged and skipped.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictRenwuStory Parse:Same Key = " + model.id);
			}
		}
		m_story_idIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_story_idIndex.TryGetValue(item.story_id, out group))
			{
				group = new List<Model>();
				m_story_idIndex.Add(item.story_id, group);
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
		public string story_id;
		public string heroId;
		public string content;

		/// <summary>
		/// A shallow copy, but all four fields are immutable strings, so changing the copy's fields
		/// leaves the table row alone.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
