/*
 * The player props (currencies and counters, see DictPlayerPropEnum) keyed by prop name, with the
 * name, icon and quality shown for them.
 */
using System.Collections.Generic;

public class DictPlayerProp
{
	/// <summary>
	/// Keyed by the prop's string id. It is null before parsing and replaced on every parse.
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
			UnityEngine.Debug.LogError("DictPlayerProp m_dict Is Null");
			return null;
		}
		Model model;
		// A null id makes the dictionary's TryGetValue throw ArgumentNullException instead of
		// logging and returning null.
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictPlayerProp error id:" + id);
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
		return "dict_player_prop.txt";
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
			model.propName = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["propName"]]);
			model.icon = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["icon"]]);
			// The quality column is parsed as int. This class does not check its range.
			model.qulity = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["qulity"]]);
			model.detail = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["detail"]]);
			// Kept as one raw string, unlike the list columns in other tables that are split with
			// ParseArrayString.
			model.drop = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["drop"]]);
			// The first row with a given id wins. A later duplicate is logged and left out of both
			// collections.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictPlayerProp Parse:Same Key = " + model.id);
			}
		}
		// The callback runs only after every row has been read, and it receives this table's file
		// name.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string propName;
		public string icon;
		public int qulity;
		public string detail;
		public string drop;

		/// <summary>
		/// All fields are strings or an int, so this shallow copy is independent of the table row.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
