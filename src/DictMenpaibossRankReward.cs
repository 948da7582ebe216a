/*
 * Loads rank reward bands for the faction boss event and serves them by integer id. Each band is a
 * minRank to maxRank range with a reward list. Load hands DoParse to DictFileReader, and DoParse
 * reads rows until it meets a null or empty one. It keeps the first row per id and then signals
 * the callback with the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictMenpaibossRankReward {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 编号ID
		/// </summary>
		 public int id;
		/// <summary>
		 /// 排名区间(下限)
		/// </summary>
		 public int minRank;
		/// <summary>
		 /// 排名区间(上限)
		/// </summary>
		 public int maxRank;
		/// <summary>
		 /// 两个参数,item_id,数量(如:1015,10)
		/// </summary>
		 public List<string> rewards;

		public virtual Model Clone()
        {
            // Shallow copy, so the rewards list is shared with the original.
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	/// <summary>
	/// Keyed by band id, not by rank, so finding the band for a given rank means scanning getList
	/// and comparing minRank and maxRank.
	/// </summary>
	private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictMenpaibossRankReward()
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
			Debug.LogError("DictMenpaibossRankReward m_dict Is Null");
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
        return "dict_menpaiboss_rank_reward.txt";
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
		 // Both bounds are stored as read. Nothing here checks that minRank is not above maxRank
		 // or that bands do not overlap.
		 model.minRank = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["minRank"]]);
		 model.maxRank = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["maxRank"]]);
		 model.rewards = DictTypeConvert.ParseArrayString(row [fileReader.typeName2Index ["rewards"]]);
		
		  // A repeated id is logged and dropped, so only its first band is kept.
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictMenpaibossRankReward Parse:Same Key = " + model.id);
            }
		} //end while
		
		// Called once per parse, after the loop ends.
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
