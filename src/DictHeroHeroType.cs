/*
 * Loads the hero type table, which maps a classId to a name, and serves its rows by classId. The
 * key is classId, not id: DoParse reads the "classId" column and uses it for the dictionary and
 * the duplicate check, and GetModel looks it up the same way. The file name goes to the callback
 * when parsing ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictHeroHeroType {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 英雄定位
		/// </summary>
		 public int classId;
		/// <summary>
		 /// name
		/// </summary>
		 public string name;

		public virtual Model Clone()
        {
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictHeroHeroType()
    {
    }

    /// <summary>
    /// 获得数据库的所有数据
    /// </summary>
	public Dictionary<int, Model> Dict {
        get { return m_dict; }
    }

    public List<Model> getList()
    {
        // Returns the live list in file order, and its entries are the same objects held in Dict.
        return m_list;
    }
	
	/// <summary>
    /// 根据classId得到一条数据
    /// </summary>
    public Model GetModel(int classId) {
		if (null == m_dict) {
			Debug.LogError("DictHeroHeroType m_dict Is Null");
			return null;
		}
        if (m_dict.ContainsKey(classId))
            return m_dict[classId];
        else {
            // The message says id but prints the classId that was asked for.
            Debug.LogError("error id:" + classId);
            return null;
        }
    }	

	/// <summary>
    /// 加载数据库文件
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack) {
		m_loadFinishedCallBack = callBack;
		
		string tPath = path;
		if (!tPath.EndsWith("/")) {
			tPath += "/";
		}
		// For example, "Dict" becomes "Dict/dict_hero_hero_type.txt".
		tPath += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(tPath, DoParse);
    }
	
	 public string GetFileName()
    {
        return "dict_hero_hero_type.txt";
    }

    /// <summary>
    /// 完成最终的数据字典加载
    /// </summary>
    private void DoParse(DictFileReader fileReader) {

        m_dict = new Dictionary<int, Model>();
        m_list = new List<Model>();

        while (true) {
            string[] row = fileReader.ReadRow();
            // A zero-length row ends the loop just as null does, so nothing after it is loaded.
            if (row == null || row.Length == 0)
                break;


		Model model = new Model();
		 model.classId = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["classId"]]);
		 model.name = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["name"]]);
		
		  // When two rows share a classId, only the first is kept and the second is logged.
		  if (!m_dict.ContainsKey(model.classId)) {
               m_dict.Add(model.classId, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictHeroHeroType Parse:Same Key = " + model.classId);
            }
		} //end while
		
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
