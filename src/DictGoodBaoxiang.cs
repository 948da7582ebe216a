/*
 * Reads the dict_good_baoxiang table into rows keyed by string id and groups them by good_id for
 * GetModels. GetModels never returns null: ids with no rows get the shared defaultVal list. The
 * grouping is built from Dict on the first GetModels call, so DoParse has to have run before then.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
//Code generate Tool GenerateManager.class
///</summary>
public class DictGoodBaoxiang
{
	public Dictionary<string,List<Model>> dictIndexCaches;
	
	/// <summary>
	/// One empty list handed back for every miss; anything a caller adds to it appears in all later
	/// misses.
	/// </summary>
	public List<Model> defaultVal = new List<Model>();
	
	[System.Serializable]
	public class Model : System.Object {
		public string id; // id
		public string good_id; // 道具id
		public string class_id; // 宝箱类型， default代表道具包内部默认宝箱
		public string prop_id; // 特殊道具对应的宝箱id，专属道具使用
		public string obj_id; // 内容id
		public int obj_num; // 内容数量
		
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
	/// <summary>
	/// Within a good_id, rows come back in Dict's enumeration order; e.g. two rows sharing good_id
	/// g both land in the list for g, and a good_id with no rows gives defaultVal.
	/// </summary>
	public List<Model> GetModels(string indexID) {
		if(dictIndexCaches == null) {
			InitDictIndexCaches();
		}
		
		if(dictIndexCaches.ContainsKey(indexID))
			return dictIndexCaches[indexID];
		return defaultVal;
	}
	public void InitDictIndexCaches() {
		dictIndexCaches = new Dictionary<string,List<Model>>();
		foreach(KeyValuePair<string,Model> item in Dict) {
			var Values = item.Value;
			if(!dictIndexCaches.ContainsKey(Values.good_id))
				dictIndexCaches.Add(Values.good_id, new List<Model>());
			
			dictIndexCaches[Values.good_id].Add(Values);
		}
		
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
	
	/// <summary>
	/// Logs and returns null both before loading and for an unknown id, so callers must check for
	/// null.
	/// </summary>
	public Model GetModel(string id) {
		if(m_dict == null) {
			UnityEngine.Debug.LogError("DictGoodBaoxiang m_dict Is Null");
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
		return "dict_good_baoxiang.txt";
	}
	
	/// <summary>
	/// Rows are read until the reader returns null or an empty row. m_dict and m_list are replaced
	/// first, so a second Load discards the earlier rows, though dictIndexCaches keeps its old
	/// groups until InitDictIndexCaches runs again.
	/// </summary>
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
			model.good_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["good_id"]]);
			model.class_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["class_id"]]);
			model.prop_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["prop_id"]]);
			model.obj_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["obj_id"]]);
			model.obj_num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["obj_num"]]);
			
			if(!m_dict.ContainsKey(model.id))
            {
				m_dict.Add(model.id, model);
				m_list.Add(model);
            }
            else 
            {
				UnityEngine.Debug.LogError("DictGoodBaoxiang Parse:Same Key = " + model.id);
            }
		}

		if(m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}
    }
	
}
