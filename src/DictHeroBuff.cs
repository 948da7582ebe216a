/*
 * Loads the hero buff table into memory and serves its rows by string id. Load builds the file
 * path and hands DoParse to a DictFileReader as its callback. DoParse reads every row, turns each
 * named column into a Model, and keeps the first row for each id in both a dictionary and an
 * ordered list. It then reports the file name through the stored callback. Dict, getList and
 * GetModel give nothing useful until DoParse has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictHeroBuff {
	
	[Serializable]
	public class Model
	{
		/// <summary>
		 /// 技能buff唯一id
		/// </summary>
		 public string id;
		/// <summary>
		 /// buff名称描述
		/// </summary>
		 public string name;
		/// <summary>
		 /// buff源文能描述，多余信息描述
		/// </summary>
		 public string detail;
		/// <summary>
		 /// 间隔回合数(标记间隔多少回合计算增加属性)
		/// </summary>
		 public int space_round;
		/// <summary>
		 /// 回合数(增加属性存活的时间)
		/// </summary>
		 public int round;
		/// <summary>
		 /// 修正后回合数(根据英雄等级修正后存活回合数)
		/// </summary>
		 public int add_round;
		/// <summary>
		 /// 影响益智属性组([id:val])
		/// </summary>
		 public List<string> buff_props;
		/// <summary>
		 /// 挂载特效路径(多个使用|分隔)
		/// </summary>
		 public string bind_prefab;
		/// <summary>
		 /// 预载特效路径(多个使用|分隔)
		/// </summary>
		 public string load_effect;
		/// <summary>
		 /// 相关特效路径(多个使用|分隔)
		/// </summary>
		 public string trigger_prefab;
		/// <summary>
		 /// 施放特效路径(多个使用|分隔)
		/// </summary>
		 public string trigger_effect;

		public virtual Model Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares the same buff_props list
            // with the original, and a change to that list shows in both.
            Model tModel = MemberwiseClone() as Model;

            return tModel;
        }
	}
	
	private Dictionary<string, Model> m_dict;
    private List<Model> m_list;
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictHeroBuff()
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
			Debug.LogError("DictHeroBuff m_dict Is Null");
			return null;
		}
        if (m_dict.ContainsKey(id))
            return m_dict[id];
        else {
            // An unknown id is logged and returns null, so callers must check the result.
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
		// Adds the separator only when it is missing, so "Dict" and "Dict/" both become
		// "Dict/dict_hero_buff.txt".
		if (!tPath.EndsWith("/")) {
			tPath += "/";
		}
		tPath += GetFileName();
		
		DictFileReader fileReader = new DictFileReader(tPath, DoParse);
    }
	
	 public string GetFileName()
    {
        return "dict_hero_buff.txt";
    }

    /// <summary>
    /// 完成最终的数据字典加载
    /// </summary>
    private void DoParse(DictFileReader fileReader) {

        // Each parse starts with new collections, so a second Load replaces the earlier data
        // rather than merging into it.
        m_dict = new Dictionary<string, Model>();
        m_list = new List<Model>();

        while (true) {
            // Reading stops at the first null or zero-length row, and any rows after such a row
            // are not read.
            string[] row = fileReader.ReadRow();
            if (row == null || row.Length == 0)
                break;


		Model model = new Model();
		 // Each column is found by its header name through typeName2Index, so the order of columns
		 // in the file does not matter.
		 model.id = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["id"]]);
		 model.name = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["name"]]);
		 model.detail = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["detail"]]);
		 model.space_round = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["space_round"]]);
		 model.round = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["round"]]);
		 model.add_round = DictTypeConvert.ParseInt(row [fileReader.typeName2Index ["add_round"]]);
		 model.buff_props = DictTypeConvert.ParseArrayString(row [fileReader.typeName2Index ["buff_props"]]);
		 model.bind_prefab = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["bind_prefab"]]);
		 model.load_effect = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["load_effect"]]);
		 model.trigger_prefab = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["trigger_prefab"]]);
		 model.trigger_effect = DictTypeConvert.ParseString(row [fileReader.typeName2Index ["trigger_effect"]]);
		
		  // The first row for an id wins. Later duplicates are logged and left out of both
		  // collections, which keeps m_dict and m_list in step.
		  if (!m_dict.ContainsKey(model.id)) {
               m_dict.Add(model.id, model);
               m_list.Add(model);
            }else {
                Debug.LogError("DictHeroBuff Parse:Same Key = " + model.id);
            }
		} //end while
		
		// Runs once after the last row and passes the file name, so a shared callback can tell
		// which table finished. A null callback is skipped.
		if (null != m_loadFinishedCallBack)
            m_loadFinishedCallBack(GetFileName());
		
    }//end Doparse
}
