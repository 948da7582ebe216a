/*
 * Loads a table of hero experience rows keyed by numeric id and also answers lookups by quality
 * and level. Load builds the file path and hands DoParse to a DictFileReader; DoParse fills the id
 * dictionary and the ordered list, then calls the stored finished callback.
 * GetModelByHeroQulityAndLevel builds a second index from Dict on its first call, so parsing must
 * have run before then.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DictHeroHeroLev
{

	[System.Serializable]
	public class Model
	{
		public int id;
		public int level;
		public int quality;
		public int exp;
		

		/// <summary>
		/// MemberwiseClone makes a shallow copy, but every field is an int, so the copy shares
		/// nothing with the original.
		/// </summary>
		public virtual Model Clone()
		{
			Model retValue = this.MemberwiseClone () as Model;
			return retValue;
		}

	}
	/// <summary>
	/// Index keyed by quality and level text, built lazily by InitCache; null means it has not been
	/// built yet.
	/// </summary>
	public Dictionary<string, Model> qulityLevs;

	private Dictionary<int, Model> m_dict;
	private List<Model> m_list;

	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;


    public Model GetModelByHeroQulityAndLevel(int qulity,int level)
    {
        if (qulityLevs == null)
        {
            InitCache();
        }
        // Quality 3 and level 10 give the key "q:3l:10", the same format InitCache writes.
        string key = "q:" + qulity + "l:" + level;
        if (qulityLevs.ContainsKey(key)){
            return qulityLevs[key];
        }
        return null;
    }
    public void InitCache()
    {
        qulityLevs = new Dictionary<string, Model>();
        foreach (var item in Dict)
        {
            // Dictionary.Add throws if two rows share the same quality and level.
            qulityLevs.Add("q:" + item.Value.quality + "l:" + item.Value.level, item.Value);
        }
    }
	public Dictionary<int, Model> Dict{
		get{
			return m_dict;
		}
	}

	public List<Model> getList(){
		return m_list;
	}
	public Model GetModel(int id){
		if (m_dict == null) {
			Debug.LogError("DictHeroHeroLev m_dict Is Null");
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
	/// <param name="path">dict_hero_hero_lev.txt的文件路径， 如果path为"Assets/Resources/dict/"。 那么真正的路径是"Assets/Resources/dict/dict_hero_hero_lev.txt"</param>
	/// <param name="callBack">Call back.</param>
	public void Load(string path,DictString_LoadFinishedCallBack callBack){
		m_loadFinishedCallBack = callBack;
		
		string fullPath = path; 
		// A path of "Assets/Resources/dict" gains a slash here, giving
		// "Assets/Resources/dict/dict_hero_hero_lev.txt".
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
		return "dict_hero_hero_lev.txt";
	}
	
	/// <summary>
	/// Does the parse.
	/// </summary>
	/// <param name="fileReader">File reader.</param>
	private void DoParse(DictFileReader fileReader){
		m_dict = new Dictionary<int, Model> ();
		m_list = new List<Model> ();
		while (true) {
			string[] arr = fileReader.ReadRow();
			if(arr == null || arr.Length == 0){
				break;
			}
			
			Model _model = new Model();
			
			// Each column is looked up by name through typeName2Index rather than by a fixed
			// position.
			_model.id =  DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["id"]]);
			_model.level =  DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["level"]]);
			_model.quality =  DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["quality"]]);
			_model.exp =  DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["exp"]]);
			
			
			// When an id repeats, the first row stays and later ones are logged and dropped, so
			// m_list holds only the kept rows, in file order.
			if(!m_dict.ContainsKey(_model.id)){
				m_dict.Add (_model.id, _model);
				m_list.Add(_model);
			}
			else{
				Debug.LogError ("DictHeroHeroLev Parse:Same Key = " + _model.id);
			}
		}
		
		if (m_loadFinishedCallBack != null) {
			m_loadFinishedCallBack(GetFileName());
		}
	}


}
