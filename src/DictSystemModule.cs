/*
 * Loads the unlockable system feature table from dict_system_module.txt, keyed by string id. Each
 * row holds an unlock level, a VIP level, a task list, and an action type with its parameters.
 * Load builds the path and passes DoParse to a DictFileReader. DoParse rebuilds the dictionary and
 * list from the rows, keeping the first of any duplicate id, then invokes the stored callback with
 * the file name. Lookups read only what DoParse built and give null before it runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictSystemModule
{
	private Dictionary<string, Model> m_dict;
	private List<Model> m_list;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictSystemModule()
	{
	}

	public Dictionary<string, Model> Dict
	{
		get { return m_dict; }
	}

	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// A missing id logs an error and returns null, while a null id makes ContainsKey throw.
	/// </summary>
	public Model GetModel(string id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictSystemModule m_dict Is Null");
			return null;
		}
		if( m_dict.ContainsKey(id) )
		{
			return m_dict[id];
		}
		Debug.LogError("error id:" + id);
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// The callback is stored before the reader is created, so it is already in place whenever
		// DoParse runs.
		m_loadFinishedCallBack = callBack;
		string fullName = path;
		if(!fullName.EndsWith("/"))
		{
			fullName += "/";
		}
		fullName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fullName, new DictFileReader.LoadFinishedCallBack(DoParse));
	}

	public string GetFileName()
	{
			return "dict_system_module.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<string, Model>();
		m_list = new List<Model>();
		while(true)
		{
			string[] row = fileReader.ReadRow();
			if (row == null || row.Length == 0)
			{
				break;
			}
			Model model = new Model();

			model.id = DictTypeConvert.ParseString(row[fileReader.typeName2Index["id"]]);

			model.name = DictTypeConvert.ParseString(row[fileReader.typeName2Index["name"]]);

			model.desc = DictTypeConvert.ParseString(row[fileReader.typeName2Index["desc"]]);

			model.open_lev = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["open_lev"]]);

			model.open_vip_lev = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["open_vip_lev"]]);

			model.open_tasks = DictTypeConvert.ParseArrayString(row[fileReader.typeName2Index["open_tasks"]]);

			model.action_type = DictTypeConvert.ParseString(row[fileReader.typeName2Index["action_type"]]);

			model.action_params = DictTypeConvert.ParseArrayString(row[fileReader.typeName2Index["action_params"]]);

			if( !m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictSystemModule Parse:Same Key = " + model.id);
			}
		}
		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack.Invoke(GetFileName());
		}
	}
	[System.Serializable]
 	public class Model
 	{
		public string id;
		public string name;
		public string desc;
		public int open_lev;
		public int open_vip_lev;
		public List<string> open_tasks;
		public string action_type;
		public List<string> action_params;

 		/// <summary>
 		/// The clone shares open_tasks and action_params with the original, since MemberwiseClone
 		/// copies the list references, not the lists.
 		/// </summary>
 		public virtual Model Clone()
 		{
			Model model = this.MemberwiseClone() as Model;
			return model;
 		}
	}
}
