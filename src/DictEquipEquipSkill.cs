/*
 * Reads the equipment skill table into rows keyed by integer id, and groups them by main_equip on
 * the first GetModels call. Load builds the file path and hands DoParse to a DictFileReader.
 * DoParse fills m_dict and m_list, then reports the file name through the stored callback. Dict,
 * getList, GetModel and GetModels only have data once that has happened.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
//Code generate Tool GenerateManager.class
///</summary>
public class DictEquipEquipSkill
{
	/// <summary>
	/// Built lazily from Dict by InitDictIndexCaches and stays null until the first GetModels call;
	/// a later Load does not rebuild it, so only calling InitDictIndexCaches again picks up
	/// reloaded rows.
	/// </summary>
	Dictionary<string,List<Model>> equips;
	
	[System.Serializable]
	
	
	public class Model : System.Object {
		public int id; // id
		public string main_equip; // 装备主类型
		public List<string> equips; // 技能辅助装备，如果为空则所有装备都可装备，否则需要指明装备才能装备到人物身上，如果为-1则表示不能装备
		public List<string> skills; // 技能，如果为空则表示该装备类型无类型属性，如果不为空则设置对应的技能
		
		/// <summary>
		/// MemberwiseClone copies fields shallowly, so the clone shares the same equips and skills
		/// lists with the original.
		/// </summary>
		public virtual Model Clone()
		{
			var model = MemberwiseClone() as Model;
			return model;
        }
    }
	
	Dictionary<int, Model> m_dict;	
	List<Model> m_list;

	DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	#region index cached
	/// <summary>
	/// Returns the cache's own list, so changes a caller makes to it show up in later lookups; an
	/// unknown main_equip gives null.
	/// </summary>
	public List<Model> GetModels(string equipId) {
		if(equips == null) {
			InitDictIndexCaches();
		}
		
		if(equips.ContainsKey(equipId))
			return equips[equipId];
		return null;
	}
	public void InitDictIndexCaches() {
		equips = new Dictionary<string,List<Model>>();
		foreach(KeyValuePair<int,Model> item in Dict) {
			var Values = item.Value;
			if(!equips.ContainsKey(Values.main_equip))
				equips.Add(Values.main_equip, new List<Model>());
			
			equips[Values.main_equip].Add(Values);
		}
		
	}
	#endregion

	public Dictionary<int,Model> Dict {
		get {
			return m_dict;
		}
	}

	public List<Model> getList() {
		return m_list;
	}
	
	public Model GetModel(int id) {
		if(m_dict == null) {
			UnityEngine.Debug.LogError("DictEquipEquipSkill m_dict Is Null");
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

	public void Load(string path, DictString_LoadFinishedCallBack callBack) {
		m_loadFinishedCallBack = callBack;
		if (!path.EndsWith("/")) {
			path += "/";
		}
		path += GetFileName();
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName() {
		return "dict_equip_equip_skill.txt";
	}
	
	void DoParse(DictFileReader fileReader)  {
		m_dict 	= new Dictionary<int,Model>();
		m_list = new List<Model>();
	
		while(true) {
			string[] fields = fileReader.ReadRow();
			if (fields == null || fields.Length == 0) {
				break;
			}
			
			Model model = new Model();
			
			model.id = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["id"]]);
			model.main_equip = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["main_equip"]]);
			model.equips = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["equips"]]);
			model.skills = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["skills"]]);
			
			// The first row with an id wins; later duplicates are logged and left out of both
			// m_dict and m_list, so the two always hold the same rows, with m_list in file order.
			if(!m_dict.ContainsKey(model.id))
            {
				m_dict.Add(model.id, model);
				m_list.Add(model);
            }
            else 
            {
				UnityEngine.Debug.LogError("DictEquipEquipSkill Parse:Same Key = " + model.id);
            }
		}

		if(m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}
    }
	
}
