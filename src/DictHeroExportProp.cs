/*
 * Loads a two-column table of integer id and name and serves its rows by integer id. Load builds
 * the path and passes DoParse to DictFileReader. DoParse converts each row, keeps the first row
 * per id in the dictionary and the list, and reports the file name to the callback once all rows
 * are read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictHeroExportProp {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 配置ID
		/// </summary>
		 public int id;
		/// <summary>
		 /// 名称
		/// </summary>
		 public string name;

		/// <summary>
		/// Both fields are a value type and a string, so this shallow copy does not depend on the
		/// original.
		/// </summary>
		public virtual Model Clone()
        {
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	/// <summary>
	/// Keyed by int, so lookups pass the parsed number rather than the text from the file.
	/// </summary>
	private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictHeroExportProp()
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
        return m_list;
    }
	
	/// <summary>
    /// 根据id得到一条数据
    /// </summary>
    public Model GetModel(int id) {
		if (null == m_dict) {
			Debug.LogError("DictHeroExportProp m_dict Is Null");
			return null;
		}
        // A missing id is logged with its value and gives null.
        if (m_dict.ContainsKey(id))
            return m_dict[id];
        else {
            Debug.LogError("error id:" + id);
            return null;
        }
    }	

	/// <summary>
    /// 加载数据库文件
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack) {
		m_loadFinishedCallBack = callBack;
		
		string tPath = path;
		// Adds the separator only when it is absent, so a path that already ends in "/" is not
		// doubled.
		if (!tPath.EndsWith("/")) {
			tPath += "/";
		}
		tPath += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(tPath, DoParse);
    }
	
	 public string GetFileName()
    {
        return "dict_hero_export_prop.txt";
    }

    /// <summary>
    /// 完成最终的数据字典加载
    /// </summary>
    private void DoParse(DictFileReader fileReader) {

        m_dict = new Dictionary<int, Model>();
        m_list = new List<Model>();

        while (true) {
            string[] row = fileReader.ReadRow();
            if (row == null || row.Length == 0)
                break;


		Model model = new Model();
		 // The key is whatever ParseInt returns for this cell, and that value decides both lookup
		 // and duplicate detection.
		 model.id = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["id"]]);
		 model.name = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["name"]]);
		
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictHeroExportProp Parse:Same Key = " + model.id);
            }
		} //end while
		
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
