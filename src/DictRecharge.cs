/*
 * The recharge items keyed by string id (id 7 is the month card): the rubies and VIP points
 * (huiyuan_val) bought, the rewards sent with them and the platform product id and count.
 */
using System.Collections.Generic;

public class DictRecharge
{
	/// <summary>
	/// Keyed by the recharge item's string id. It is null before parsing and replaced on every
	/// parse.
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
			UnityEngine.Debug.LogError("DictRecharge m_dict Is Null");
			return null;
		}
		Model model;
		// A null id makes TryGetValue throw ArgumentNullException rather than logging.
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictRecharge error id:" + id);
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
		return "dict_recharge.txt";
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
			model.title = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["title"]]);
			model.desc = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["desc"]]);
			model.icon = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["icon"]]);
			// Rubies are parsed as long, while huiyuan_val is parsed as int.
			model.ruby = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["ruby"]]);
			model.huiyuan_val = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["huiyuan_val"]]);
			// The rewards cell becomes a list of strings. That list is shared with any clone of
			// the row.
			model.send_rewards = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["send_rewards"]]);
			model.pingtai_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["pingtai_id"]]);
			// Both platform fields stay strings. pingtai_num is not parsed as a number here, so
			// callers that need arithmetic must convert it.
			model.pingtai_num = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["pingtai_num"]]);
			// The first row with a given id wins. A later duplicate is logged and dropped.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictRecharge Parse:Same Key = " + model.id);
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
		public string title;
		public string desc;
		public string icon;
		public long ruby;
		public int huiyuan_val;
		public List<string> send_rewards;
		public string pingtai_id;
		public string pingtai_num;

		/// <summary>
		/// A shallow copy: send_rewards is the same list in the clone and in the table row, so
		/// changing it through either affects both.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
