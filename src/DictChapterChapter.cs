/*
 * The chapter table keyed by string id. chapter_type holds a DictChapterTypeEnumString value and
 * order the place of a chapter among those of its type (1, 2, ...); normal chapters also name
 * their scene in map. The sorted lists are built anew on each call.
 */
using System.Collections.Generic;
using System.Linq;

public class DictChapterChapter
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
			UnityEngine.Debug.LogError("DictChapterChapter m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictChapterChapter error id:" + id);
		return null;
	}

	/// <summary>
	/// Chapters of the given type, by order; e.g. normal gives the story chapters 1, 2, 3...
	/// </summary>
	public List<Model> GetSortChaptersByType(DictChapterTypeEnum dictChapterTypeEnum)
	{
		string chapterType = DictChapterTypeEnumString.vlas[(int)dictChapterTypeEnum];
		return m_list.Where(m => m.chapter_type == chapterType).OrderBy(m => m.order).ToList();
	}

	/// <summary>
	/// Normal chapters whose map is the given scene, by order.
	/// </summary>
	public List<Model> GetSortChaptersByScene(string sceneId)
	{
		return GetSortChaptersByType(DictChapterTypeEnum.normal).Where(m => m.map == sceneId).ToList();
	}

	/// <summary>
	/// The trial (shilian) floors, by order.
	/// </summary>
	public List<Model> GetSortShiLianChapters()
	{
		return GetSortChaptersByType(DictChapterTypeEnum.shilian);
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
		return "dict_chapter_chapter.txt";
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
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			model.chapter_type = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["chapter_type"]]);
			model.map = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["map"]]);
			model.order = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["order"]]);
			model.level_limit = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["level_limit"]]);
			model.max_cout = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["max_cout"]]);
			model.reset_cost_ruby = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["reset_cost_ruby"]]);
			model.drop = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["drop"]]);
			model.battle_boss_story_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["battle_boss_story_id"]]);
			model.is_pata = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["is_pata"]]);
			model.is_recordOrder = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["is_recordOrder"]]);
			model.time_scale = DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["time_scale"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictChapterChapter Parse:Same Key = " + model.id);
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
		public string name;
		public string chapter_type;
		public string map;
		public int order;
		public int level_limit;
		public int max_cout;
		public long reset_cost_ruby;
		public string drop;
		public string battle_boss_story_id;
		public int is_pata;
		public int is_recordOrder;
		public double time_scale;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
