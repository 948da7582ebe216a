/*
 * Loads the item reward table from dict_reward.txt into Model rows keyed by string id. Load builds
 * the path and passes DoParse to a DictFileReader. DoParse rebuilds the dictionary and list from
 * the rows, then invokes the stored callback with the file name. Lookups give null until DoParse
 * has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictReward
{
	private Dictionary<string, Model> m_dict;
	private List<Model> m_list;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictReward()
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
	/// A null id makes ContainsKey throw instead of returning null, since Dictionary keys cannot be
	/// null.
	/// </summary>
	public Model GetModel(string id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictReward m_dict Is Null");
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
		if(!fullName.EndsWith("/"))
		{
			fullName += "/";
		}
		fullName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fullName, new DictFileReader.LoadFinishedCallBack(DoParse));
	}

	public string GetFileName()
	{
			return "dict_reward.txt";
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

			model.class_id = DictTypeConvert.ParseString(row[fileReader.typeName2Index["class_id"]]);

			model.prop_id = DictTypeConvert.ParseString(row[fileReader.typeName2Index["prop_id"]]);

			model.obj_id = DictTypeConvert.ParseString(row[fileReader.typeName2Index["obj_id"]]);

			model.obj_num = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["obj_num"]]);

			// Only the first row with a given id is kept, and later duplicates are logged and
			// dropped. So the list holds the kept rows in file order and matches the dictionary
			// one for one.
			if( !m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictReward Parse:Same Key = " + model.id);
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
		public string class_id;
		public string prop_id;
		public string obj_id;
		public int obj_num;

 		public virtual Model Clone()
 		{
			Model model = this.MemberwiseClone() as Model;
			return model;
 		}
	}
}
