/*
 * Loads damage reward tiers for the faction boss event and serves them by integer id. Each tier
 * pairs a damage ratio with a reward list. DoParse, which Load passes to DictFileReader, builds
 * one Model per row and keeps the first per id in a dictionary and a file-ordered list. It then
 * calls the stored callback with the file name.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictMenpaibossDamageReward {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 编号ID
		/// </summary>
		 public int id;
		/// <summary>
		 /// 伤害比例(0~1)
		/// </summary>
		 public double dmgPercent;
		/// <summary>
		 /// 两个参数,item_id,数量(如:1015,10)
		/// </summary>
		 public List<string> rewards;

		public virtual Model Clone()
        {
            // Shallow copy, so the clone and the original share one rewards list.
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictMenpaibossDamageReward()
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
        // File order is the only ordering offered; nothing here sorts the tiers by dmgPercent.
        return m_list;
    }
	
	/// <summary>
    /// 根据id得到一条数据
    /// </summary>
    public Model GetModel(int id) {
		if (null == m_dict) {
			Debug.LogError("DictMenpaibossDamageReward m_dict Is Null");
			return null;
		}
        if (m_dict.ContainsKey(id))
            return m_dict[id];
        else {
            // Missing ids are logged and return null.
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
        return "dict_menpaiboss_damage_reward.txt";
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
		 // dmgPercent is stored as parsed, and no check keeps it inside 0 to 1.
		 model.dmgPercent = DictTypeConvert.ParseDouble(row [fileReader.typeName2Index ["dmgPercent"]]);
		 // Reward entries stay as the strings ParseArrayString returns, and callers must split
		 // each entry into item id and count.
		 model.rewards = DictTypeConvert.ParseArrayString(row [fileReader.typeName2Index ["rewards"]]);
		
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictMenpaibossDamageReward Parse:Same Key = " + model.id);
            }
		} //end while
		
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
