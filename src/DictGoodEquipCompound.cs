/*
 * Loads the equipment compound table, which is keyed by a string id and holds a list of cost
 * strings per row, into a dictionary and a list in file order. Load appends the file name to the
 * folder path, saves the callback and gives DoParse to a DictFileReader. DoParse rebuilds both
 * collections from the rows, keeping the first row for each id, and then reports the file name
 * through the saved callback. Before that parse, lookups see null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// DictGoodEquipCompound
/// </summary>
public class DictGoodEquipCompound 
{
    /// <summary>
    /// Uses the default string comparer, so keys are case-sensitive: "A1" and "a1" are separate
    /// entries.
    /// </summary>
    private Dictionary<string, DictGoodEquipCompound.Model> m_dict;
    private List<DictGoodEquipCompound.Model> m_list;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DictGoodEquipCompound()
    {
        
    }

    /// <summary>
    /// 获取字典接口
    /// </summary>
    public Dictionary<string, DictGoodEquipCompound.Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    
    public List<DictGoodEquipCompound.Model> getList()
    {
        return m_list;
    }

    /// <summary>
    /// 查字典接口
    /// </summary>
    public DictGoodEquipCompound.Model GetModel(string id)
    {
        // Returns null with a logged error when no table has been parsed yet.
        if(m_dict == null)
        {
            Debug.LogError("DictGoodEquipCompound m_dict Is Null");
            return null;
        }
        // A null id makes ContainsKey throw ArgumentNullException rather than return null.
        if(m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        Debug.LogError("error id:" + id);
        return null;
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string pathAndFileName = path;
        // The slash is added only if the path lacks one, giving
        // "Data/dict_good_equip_compound.txt" for either "Data" or "Data/".
        if(!pathAndFileName.EndsWith("/"))
        {
            pathAndFileName += "/";
        }
        pathAndFileName += GetFileName();
        DictFileReader fileReader = new DictFileReader(pathAndFileName, DoParse);
    }

    /// <summary>
    /// 获取装备合成表的名字
    /// </summary>
    public string GetFileName()
    {
        return "dict_good_equip_compound.txt";
    }

    /// <summary>
    /// 解析文件
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        // Replaced on each parse, so earlier rows do not survive a reload.
        m_dict = new Dictionary<string, DictGoodEquipCompound.Model>();
        m_list = new List<DictGoodEquipCompound.Model>();
        while(true)
        {
            string[] lineDatas = fileReader.ReadRow();
            // Reading ends at a null or zero-length row.
            if(lineDatas == null || lineDatas.Length == 0)
            {
                break;
            }
            DictGoodEquipCompound.Model model = new DictGoodEquipCompound.Model();
            model.id = DictTypeConvert.ParseString(lineDatas[fileReader.typeName2Index["id"]]);
            model.cost = DictTypeConvert.ParseArrayString(lineDatas[fileReader.typeName2Index["cost"]]);

            // A duplicate string id is logged and skipped, so the list never holds a row that the
            // dictionary lacks.
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                m_list.Add(model);
            }
            else
            {
                Debug.LogError("DictGoodEquipCompound Parse:Same Key = " + model.id);
            }
        }

        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

        [Serializable]
        /// <summary>
	/// Model.装备合成表数据模型
	/// </summary>
        public class Model
        {
            /// <summary>
	/// The id.
	/// </summary>
	public string id;

            /// <summary>
	/// The cost.
	/// </summary>
	public List<string> cost;




            /// <summary>
            /// Clone this instance.
            /// </summary>
            public virtual DictGoodEquipCompound.Model Clone()
		    {
			    // Shallow copy: the clone's cost list is the same object as the original's.
			    DictGoodEquipCompound.Model model = this.MemberwiseClone () as DictGoodEquipCompound.Model;
			    return model;
		    }
        }
}
