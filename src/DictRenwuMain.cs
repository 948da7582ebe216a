/*
 * Loads the main quest table from dict_renwu_main.txt under a given folder into Model rows keyed
 * by integer id. Load builds the file path and hands DoParse to a DictFileReader as its completion
 * callback. DoParse fills a fresh dictionary and list, then reports the file name to the callback
 * stored by Load. Dict, getList and GetModel only read what DoParse built, so they give null until
 * parsing has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictRenwuMain
{
	private Dictionary<int, Model> m_dict;
	private List<Model> m_list;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictRenwuMain()
	{
	}

	public Dictionary<int, Model> Dict
	{
		get { return m_dict; }
	}

	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// Gives null with a logged error both before parsing has run and for an id not in the table,
	/// so callers must check for null.
	/// </summary>
	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictRenwuMain m_dict Is Null");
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
		m_loadFinishedCallBack = callBack;
		string fullName = path;
		// Adds a separator only when it is missing, so both "Data" and "Data/" become
		// "Data/dict_renwu_main.txt".
		if(!fullName.EndsWith("/"))
		{
			fullName += "/";
		}
		fullName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fullName, new DictFileReader.LoadFinishedCallBack(DoParse));
	}

	public string GetFileName()
	{
			return "dict_renwu_main.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while(true)
		{
			string[] row = fileReader.ReadRow();
			// A null or empty row ends the table, and no rows after it are read.
			if (row == null || row.Length == 0)
			{
				break;
			}
			Model model = new Model();

			// Each column is found by its header name, so column order in the file may change, but
			// a header missing from the file makes the dictionary lookup throw.
			model.id = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["id"]]);

			model.name = DictTypeConvert.ParseString(row[fileReader.typeName2Index["name"]]);

			model.map = DictTypeConvert.ParseString(row[fileReader.typeName2Index["map"]]);

			model.type = DictTypeConvert.ParseString(row[fileReader.typeName2Index["type"]]);

			model.sub_type = DictTypeConvert.ParseString(row[fileReader.typeName2Index["sub_type"]]);

			model.level = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["level"]]);

			model.npc = DictTypeConvert.ParseString(row[fileReader.typeName2Index["npc"]]);

			model.npc_id = DictTypeConvert.ParseString(row[fileReader.typeName2Index["npc_id"]]);

			model.detail = DictTypeConvert.ParseString(row[fileReader.typeName2Index["detail"]]);

			model.reward = DictTypeConvert.ParseString(row[fileReader.typeName2Index["reward"]]);

			if( !m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictRenwuMain Parse:Same Key = " + model.id);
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
		public int id;
		public string name;
		public string map;
		public string type;
		public string sub_type;
		public int level;
		public string npc;
		public string npc_id;
		public string detail;
		public string reward;

 		public virtual Model Clone()
 		{
			Model model = this.MemberwiseClone() as Model;
			return model;
 		}
	}
}
