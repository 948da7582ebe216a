/*
 * Reads the suit ability table into rows keyed by string id and groups them by suit_equip_id for
 * GetModels. The grouping walks m_list, so each group keeps its rows in file order. The grouping
 * is built once, on the first GetModels call, and that call must come after DoParse has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
//Code generate Tool GenerateManager.class
///</summary>
public class DictEquipSuitEquipAblity
{
	/// <summary>
	/// Public and filled lazily by InitCaches; assigning it from outside replaces what GetModels
	/// searches.
	/// </summary>
	public Dictionary<string,List<Model>> suits;
	
	[System.Serializable]
	
	
	public class Model : System.Object {
		public string id; // id
		public string suit_equip_id;  //套装
		public int count;  //数量
		public string abilityId;
		
		public virtual Model Clone()
		{
			var model = MemberwiseClone() as Model;
			return model;
        }
    }
	
	Dictionary<string, Model> m_dict;	
	List<Model> m_list;

	DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	#region index cached
	
	private void InitCaches()
	{
		suits = new Dictionary<string,List<Model>>();
		foreach(var item in m_list)
        {
			var Values = item;
			if(!suits.ContainsKey(Values.suit_equip_id))
				suits.Add(Values.suit_equip_id, new List<Model>());

			suits[Values.suit_equip_id].Add(Values);
		}
	}
	
	/// <summary>
	/// The argument is matched against suit_equip_id; an unknown value yields null, and a known one
	/// yields the cache's own list, shared with every caller.
	/// </summary>
	public List<Model> GetModels(string suit_equip_type) {
		if(suits == null)
		{
			InitCaches();
		}
		if(suits.ContainsKey(suit_equip_type))
			return suits[suit_equip_type];
		return null;
	}
	#endregion

	public Dictionary<string,Model> Dict {
		get {
			return m_dict;
		}
	}

	public List<Model> getList() {
		return m_list;
	}
	
	public Model GetModel(string id) {
		if(m_dict == null) {
			UnityEngine.Debug.LogError("DictEquipSuitEquipAblity m_dict Is Null");
			return null;
		}
		if(m_dict.ContainsKey(id))
		{
			return m_dict[id];
		}
		else {
			Debug.LogError("error id:"+id);
			return null;
		}
	}

	/// <summary>
	/// The callback is kept until DoParse finishes, which then passes it the file name; a path
	/// without a trailing slash gets one, e.g. Dict becomes Dict/dict_equip_suit_equip_ablity.txt.
	/// </summary>
	public void Load(string path, DictString_LoadFinishedCallBack callBack) {
		m_loadFinishedCallBack = callBack;
		if(!path.EndsWith("/"))
        {
			path += "/";
        }
		path += GetFileName();
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName() {
		return "dict_equip_suit_equip_ablity.txt";
	}
	
	void DoParse(DictFileReader fileReader)  {
		m_dict 	= new Dictionary<string,Model>();
		m_list = new List<Model>();
	
		while(true) {
			string[] fields = fileReader.ReadRow();
			if (fields == null || fields.Length == 0) {
				break;
			}
			
			Model model = new Model();
			
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.suit_equip_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["suit_equip_id"]]);
			model.count = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["count"]]);
			model.abilityId = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["abilityId"]]);
			
			// Duplicate ids are logged and skipped, so the first row with a given id is the one
			// kept.
			if(!m_dict.ContainsKey(model.id))
            {
				m_dict.Add(model.id, model);
				m_list.Add(model);
            }
            else 
            {
				UnityEngine.Debug.LogError("DictEquipSuitEquipAblity Parse:Same Key = " + model.id);
            }
		}

		if(m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}
    }
	
}
