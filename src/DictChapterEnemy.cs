/*
 * The enemy table keyed by string id: the hero (or monster) an enemy of a copy is made from, at
 * what level, with its shown name and description.
 */
using System.Collections.Generic;

/// <summary>
/// Loaded once through Load. GetModel, Dict and getList only read what DoParse builds, so Dict and
/// getList give null until a parse has run.
/// </summary>
public class DictChapterEnemy
{
	/// <summary>
	/// Holds the same models as m_list, keyed by id. Only the first row with a given id gets in, so
	/// both collections always hold the same count.
	/// </summary>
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
			UnityEngine.Debug.LogError("DictChapterEnemy m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictChapterEnemy error id:" + id);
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
		// The reader is handed DoParse, which it calls with itself to walk the rows; the path here
		// is the folder plus "dict_chapter_enemy.txt".
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_chapter_enemy.txt";
	}

	void DoParse(DictFileReader fileReader)
	{
		// Both collections are built anew on every parse, so a second Load replaces the earlier
		// rows rather than merging with them.
		m_dict = new Dictionary<string, Model>();
		m_list = new List<Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
			// A null or empty row ends the table.
			if (fields == null || fields.Length == 0)
			{
				break;
			}
			Model model = new Model();
			// typeName2Index maps a column header to its position, so the file's column order does
			// not matter; a missing column throws KeyNotFoundException.
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.hero_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["hero_id"]]);
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			model.desc = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["desc"]]);
			model.level = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["level"]]);
			model.hp = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["hp"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				// A duplicate id is logged and its row dropped; the earlier row stays.
				UnityEngine.Debug.LogError("DictChapterEnemy Parse:Same Key = " + model.id);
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
		public string id;
		public string hero_id;
		public string name;
		public string desc;
		public int level;
		public int hp;

		/// <summary>
		/// A shallow copy.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
