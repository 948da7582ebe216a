/*
 * Hero star-up costs keyed by int id: for a hero of quality quality at star star, the pieces
 * (suipian) and coin needed to reach the next star.
 */
using System.Collections.Generic;

public class DictHeroHeroStar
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
	/// Logs and returns null before loading and for an unknown id.
	/// </summary>
	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictHeroHeroStar m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictHeroHeroStar error id:" + id);
		return null;
	}

	/// <summary>
	/// The row for quality qulity and star starLev, or null when there is none (top star).
	/// </summary>
	public Model GetModelByHeroQulityAndStar(int qulity, int starLev)
	{
		foreach (Model model in m_list)
		{
			if (model.quality == qulity && model.star == starLev)
			{
				return model;
			}
		}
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
		return "dict_hero_hero_star.txt";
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
			model.quality = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["quality"]]);
			model.star = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["star"]]);
			model.suipian = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["suipian"]]);
			model.cost_coin = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["cost_coin"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictHeroHeroStar Parse:Same Key = " + model.id);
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
		public int id;
		public int quality;
		public int star;
		public int suipian;
		public long cost_coin;

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
