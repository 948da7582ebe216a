/*
 * Loads the faction boss event schedule, one row per event id. Each row holds begin and end times,
 * an opening day, the copy id it uses and the boss hero id. Load passes DoParse to DictFileReader,
 * and DoParse converts the columns, keeps the first row per id, and notifies the callback with the
 * file name. The dictionary and list stay null until then.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictMenpaiboss {
	
	/// <summary>
	/// beginTime and endTime are plain ints from ParseInt. Nothing here turns them into clock times
	/// or checks that begin comes before end.
	/// </summary>
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 副本ID
		/// </summary>
		 public int id;
		/// <summary>
		 /// 副本开始时间(如19:30, 23:59)
		/// </summary>
		 public int beginTime;
		/// <summary>
		 /// 副本结束时间(如19:30, 23:59)
		/// </summary>
		 public int endTime;
		/// <summary>
		 /// 开启时间
		/// </summary>
		 public int open_day;
		/// <summary>
		 /// 关联dict_rule_copy_more中的配置,定义敌人组成，战斗结束奖励等。
		/// </summary>
		 public string copyId;
		/// <summary>
		 /// 活动开启的Boss id
		/// </summary>
		 public string heroId;

		public virtual Model Clone()
        {
            // This shallow copy has only value and string fields, so clones do not depend on the
            // original.
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictMenpaiboss()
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
		// Before loading, this logs and returns null.
		if (null == m_dict) {
			Debug.LogError("DictMenpaiboss m_dict Is Null");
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
		// The callback from the last Load wins, because it is the one DoParse calls.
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
        return "dict_menpaiboss.txt";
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
		 model.id = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["id"]]);
		 model.beginTime = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["beginTime"]]);
		 model.endTime = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["endTime"]]);
		 model.open_day = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["open_day"]]);
		 // copyId and heroId are kept as strings and are not resolved against other tables here.
		 model.copyId = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["copyId"]]);
		 model.heroId = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["heroId"]]);
		
		  // For duplicate event ids, the first is kept and the others are logged.
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictMenpaiboss Parse:Same Key = " + model.id);
            }
		} //end while
		
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
