/*
 * Reads the equipment star table into rows keyed by integer id and answers lookups by qulity and
 * star. On the first GetModelByQulityStar call, rows are grouped by qulity and each group is
 * sorted by level. A star number then picks a position in that sorted group. DoParse must have
 * filled m_dict before that first lookup, because the grouping enumerates Dict.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
//Code generate Tool GenerateManager.class
///</summary>
public class DictEquipEquipStar
{
	Dictionary<int,List<Model>> qulitys;
	
	[System.Serializable]
	
	
	public class Model : System.Object {
		public int id; // 装备基础id
		public int level; // 装备等级对应星数
		public int qulity; // 装备品质
		public List<string> cost; // 消耗的道具组
		public int cost_self_num; // 消耗自身的数量（可能只消耗自身，消耗的不是生产材料）
		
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
	/// star is a 1-based position, not a level value: if qulity 2 holds rows with levels 3, 1 and
	/// 2, star 2 returns the level-2 row, while star 0 or 4 returns null, as does an unknown
	/// qulity.
	/// </summary>
	public Model GetModelByQulityStar(int qulity, int star) {
		if(qulitys == null) {
			InitDictIndexCaches();
		}
		
		if(qulitys.ContainsKey(qulity))
			if(qulitys[qulity].Count >= star && star > 0)
				return qulitys[qulity][star-1];
			else
				return null;
		return null;
	}
	public void InitDictIndexCaches() {
		qulitys = new Dictionary<int,List<Model>>();
		foreach(KeyValuePair<int,Model> item in Dict) {
			var Values = item.Value;
			if(!qulitys.ContainsKey(Values.qulity))
				qulitys.Add(Values.qulity, new List<Model>());
			
			qulitys[Values.qulity].Add(Values);
		}
		// Sorting makes position follow level even when the file lists rows out of order;
		// List.Sort is not stable, so rows with equal level may come out in either order.
		foreach(var kvp in qulitys) {
			kvp.Value.Sort((x,y)=>{
				return x.level.CompareTo(y.level);       // 从小到大排序
			});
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
			UnityEngine.Debug.LogError("DictEquipEquipStar m_dict Is Null");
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
		return "dict_equip_equip_star.txt";
	}
	
	/// <summary>
	/// Each run starts from fresh collections, so a repeated Load replaces earlier rows rather than
	/// merging them.
	/// </summary>
	void DoParse(DictFileReader fileReader)  {
		m_dict 	= new Dictionary<int,Model>();
		m_list = new List<Model>();
	
		while(true) {
			string[] fields = fileReader.ReadRow();
			// A null or empty row ends the table; a row with fewer fields than a named column's
			// index throws IndexOutOfRangeException on the array access below.
			if (fields == null || fields.Length == 0) {
				break;
			}
			
			Model model = new Model();
			
			model.id = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["id"]]);
			model.level = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["level"]]);
			model.qulity = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["qulity"]]);
			model.cost = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["cost"]]);
			model.cost_self_num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["cost_self_num"]]);
			
			if(!m_dict.ContainsKey(model.id))
            {
				m_dict.Add(model.id, model);
				m_list.Add(model);
            }
            else 
            {
				UnityEngine.Debug.LogError("DictEquipEquipStar Parse:Same Key = " + model.id);
            }
		}

		if(m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}
    }
	
}
