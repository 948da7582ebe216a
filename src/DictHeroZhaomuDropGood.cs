/*
 * Loads recruitment drop entries and looks them up by string id. Each entry names a good, a
 * double-valued drop_radiu and an integer drop_num. Load sets the callback, builds the path and
 * gives DoParse to DictFileReader. DoParse reads rows until none remain, keeps the first row per
 * id, and then reports the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictHeroZhaomuDropGood {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// id
		/// </summary>
		 public string id;
		/// <summary>
		 /// good_id
		/// </summary>
		 public string good_id;
		/// <summary>
		 /// 单调掉落范围
		/// </summary>
		 public double drop_radiu;
		/// <summary>
		 /// 掉落次数
		/// </summary>
		 public int drop_num;

		public virtual Model Clone()
        {
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	/// <summary>
	/// The default string comparer is exact, so ids that differ only in letter case are separate
	/// entries.
	/// </summary>
	private Dictionary<string, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictHeroZhaomuDropGood()
    {
    }

    /// <summary>
    /// 获得数据库的所有数据
    /// </summary>
	public Dictionary<string, Model> Dict {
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
		if (null == m_dict) {
			Debug.LogError("DictHeroZhaomuDropGood m_dict Is Null");
			return null;
		}
        // A null id makes ContainsKey throw before the log below is reached.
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
		if (!tPath.EndsWith("/")) {
			tPath += "/";
		}
		tPath += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(tPath, DoParse);
    }
	
	 public string GetFileName()
    {
        return "dict_hero_zhaomu_drop_good.txt";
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
		 // good_id is stored as text, and nothing here checks it against another table.
		 model.good_id = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["good_id"]]);
		 model.drop_radiu = DictTypeConvert.ParseDouble(row [fileReader.typeName2Index ["drop_radiu"]]);
		 // drop_radiu and drop_num are stored as converted, with no range check on either.
		 model.drop_num = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["drop_num"]]);
		
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictHeroZhaomuDropGood Parse:Same Key = " + model.id);
            }
		} //end while
		
		// The callback is called with the file name even when no rows were read.
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
