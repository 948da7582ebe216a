/*
 * Loads voice-line rows keyed by string id and groups them by hero for lookup. Load builds the
 * file path and passes DoParse to a DictFileReader; DoParse fills the id dictionary and the
 * ordered list, then reports the file name through the stored callback. GetModels builds the
 * per-hero grouping from Dict on its first call, so parsing must have happened first.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DictHeroHeroSay
{

	[System.Serializable]
	public class Model
	{
		public string id;
		public string hero_id;
		public string say_some;
		public string say_audio;
		

		public virtual Model Clone()
		{
			// The copy is shallow, but all fields are immutable strings, so changing a field on
			// the clone leaves the original untouched.
			Model retValue = this.MemberwiseClone () as Model;
			return retValue;
		}

	}


    /// <summary>
    /// Maps hero_id to that hero's rows; null until InitDictIndexCaches first runs.
    /// </summary>
    public Dictionary<string, List<Model>> dictIndexCaches;

	private Dictionary<string, Model> m_dict;
	private List<Model> m_list;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    /// <summary>
    /// One shared empty list is returned for every unknown hero, so anything a caller adds to it
    /// shows up for later unknown heroes too.
    /// </summary>
    public List<Model> defaultVal = new List<Model>();

    public List<Model> GetModels(string heroId)
    {
        if (dictIndexCaches == null)
        {
            InitDictIndexCaches();
        }
        if (dictIndexCaches.ContainsKey(heroId)) {
            // The cached list itself is returned rather than a copy, so a caller's changes to it
            // alter the cache.
            return dictIndexCaches[heroId];
        }
        return defaultVal;
    }
    public void InitDictIndexCaches()
    {
        dictIndexCaches = new Dictionary<string, List<Model>>();
        foreach (var item in Dict)
        {
            // Rows are appended in the order Dict enumerates them; a hero with no rows gets no
            // entry and falls back to defaultVal.
            if (!dictIndexCaches.ContainsKey(item.Value.hero_id))
            {
                dictIndexCaches.Add(item.Value.hero_id, new List<Model>());
            }
            dictIndexCaches[item.Value.hero_id].Add(item.Value);
        }
    }
	public Dictionary<string, Model> Dict{
		get{
			return m_dict;
		}
	}

	public List<Model> getList(){
		return m_list;
	}
	public Model GetModel(string id){
		if (m_dict == null) {
			Debug.LogError("DictHeroHeroSay m_dict Is Null");
			return null;
		}
		if(m_dict.ContainsKey(id)){
			return m_dict[id];
		}
		Debug.LogError ("error id:" + id);
		return null;
	}

	
	/// <summary>
	/// Load the specified path and callBack.
	/// </summary>
	/// <param name="path">dict_hero_hero_say.txt的文件路径， 如果path为"Assets/Resources/dict/"。 那么真正的路径是"Assets/Resources/dict/dict_hero_hero_say.txt"</param>
	/// <param name="callBack">Call back.</param>
	public void Load(string path,DictString_LoadFinishedCallBack callBack){
		m_loadFinishedCallBack = callBack;
		
		string fullPath = path; 
		if (!fullPath.EndsWith ("/")) {
			fullPath += "/";
		}
		fullPath += GetFileName ();
		
		DictFileReader fileReader = new DictFileReader (fullPath, DoParse);
	}

	/// <summary>
	/// 获取文件名称
	/// </summary>
	public string GetFileName(){
		return "dict_hero_hero_say.txt";
	}
	
	/// <summary>
	/// Does the parse.
	/// </summary>
	/// <param name="fileReader">File reader.</param>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<string, Model> ();
		m_list = new List<Model> ();
		while (true) {
			string[] arr = fileReader.ReadRow();
			// A null or empty row ends the table.
			if(arr == null || arr.Length == 0){
				break;
			}
			
			Model _model = new Model();
			
			_model.id =  DictTypeConvert.ParseString(arr[fileReader.typeName2Index["id"]]);
			_model.hero_id =  DictTypeConvert.ParseString(arr[fileReader.typeName2Index["hero_id"]]);
			_model.say_some =  DictTypeConvert.ParseString(arr[fileReader.typeName2Index["say_some"]]);
			_model.say_audio =  DictTypeConvert.ParseString(arr[fileReader.typeName2Index["say_audio"]]);
			
			
			// A repeated id keeps the first row and logs the later one, which is left out of both
			// m_dict and m_list.
			if(!m_dict.ContainsKey(_model.id)){
				m_dict.Add (_model.id, _model);
				m_list.Add(_model);
			}
			else{
				Debug.LogError ("DictHeroHeroSay Parse:Same Key = " + _model.id);
			}
		}
		
		if (m_loadFinishedCallBack != null) {
			// Passing the file name lets a callback shared by several tables tell which one
			// finished.
			m_loadFinishedCallBack(GetFileName());
		}
	}


}
