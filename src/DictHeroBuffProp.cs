/*
 * Loads the buff property table, whose rows hold a base value and a per-level increase for one
 * property, and looks them up by string id. Load joins the folder and file name and gives DoParse
 * to a DictFileReader. DoParse turns each row into a Model, stores the first occurrence of each id
 * in m_dict and m_list, then calls the stored callback with the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictHeroBuffProp {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 配置ID
		/// </summary>
		 public string id;
		/// <summary>
		 /// 名称
		/// </summary>
		 public string name;
		/// <summary>
		 /// 基本值
		/// </summary>
		 public double base_val;
		/// <summary>
		 /// 升级增加值
		/// </summary>
		 public double lev_add_val;
		/// <summary>
		 /// 具体属性
		/// </summary>
		 public string buff_prop;

		public virtual Model Clone()
        {
            // Every field here is a value or a string, so this shallow copy shares no mutable
            // state with the original.
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	private Dictionary<string, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictHeroBuffProp()
    {
    }

    /// <summary>
    /// 获得数据库的所有数据
    /// </summary>
	public Dictionary<string, Model> Dict {
        // Null until DoParse runs; after that, the same dictionary instance is handed out each
        // time.
        get { return m_dict; }
    }

    public List<Model> getList()
    {
        return m_list;
    }
	
	/// <summary>
    /// 根据id得到一条数据
    /// </summary>
    public Model GetModel(string id) {
		// Guards lookups made before loading has finished.
		if (null == m_dict) {
			Debug.LogError("DictHeroBuffProp m_dict Is Null");
			return null;
		}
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
		// Stored in a field because DoParse calls it later, not Load, and a second Load overwrites
		// it.
		m_loadFinishedCallBack = callBack;
		
		string tPath = path;
		if (!tPath.EndsWith("/")) {
			tPath += "/";
		}
		tPath += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(tPath, DoParse);
    }
	
	 public string GetFileName()
    {
        return "dict_hero_buff_prop.txt";
    }

    /// <summary>
    /// 完成最终的数据字典加载
    /// </summary>
    private void DoParse(DictFileReader fileReader) {

        m_dict = new Dictionary<string, Model>();
        m_list = new List<Model>();

        while (true) {
            string[] row = fileReader.ReadRow();
            if (row == null || row.Length == 0)
                break;


		Model model = new Model();
		 model.id = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["id"]]);
		 model.name = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["name"]]);
		 // ParseDouble is used for both numeric columns, so fractional base and per-level values
		 // are kept as doubles.
		 model.base_val = DictTypeConvert.ParseDouble(row [fileReader.typeName2Index ["base_val"]]);
		 model.lev_add_val = DictTypeConvert.ParseDouble(row [fileReader.typeName2Index ["lev_add_val"]]);
		 model.buff_prop = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["buff_prop"]]);
		
		  // Duplicate ids are logged and skipped, and the first row keeps its place.
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictHeroBuffProp Parse:Same Key = " + model.id);
            }
		} //end while
		
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
