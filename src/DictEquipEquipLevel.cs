/*
 * Loads the equipment level table into a dictionary keyed by id and a list in file order, each row
 * holding an id, a level and a list of cost strings. Load builds the file path, stores the
 * callback and hands DoParse to a DictFileReader. DoParse rebuilds both collections row by row and
 * then reports the file name through the stored callback. Until DoParse has run, Dict, getList and
 * GetModel all see null collections.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// DictEquipEquipLevel
/// </summary>
public class DictEquipEquipLevel 
{
    private Dictionary<int, DictEquipEquipLevel.Model> m_dict;
    /// <summary>
    /// Holds the same Model objects as m_dict, in file order, minus any row whose id repeated an
    /// earlier one.
    /// </summary>
    private List<DictEquipEquipLevel.Model> m_list;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DictEquipEquipLevel()
    {
        
    }

    /// <summary>
    /// 获取字典接口
    /// </summary>
    public Dictionary<int, DictEquipEquipLevel.Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    
    public List<DictEquipEquipLevel.Model> getList()
    {
        return m_list;
    }

    /// <summary>
    /// 查字典接口
    /// </summary>
    public DictEquipEquipLevel.Model GetModel(int id)
    {
        // Before the first parse the dictionary is null, so this logs and returns null rather than
        // throwing.
        if(m_dict == null)
        {
            Debug.LogError("DictEquipEquipLevel m_dict Is Null");
            return null;
        }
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
        // The separator is added only when it is missing, so "Data" and "Data/" both become
        // "Data/dict_equip_equip_level.txt".
        if(!pathAndFileName.EndsWith("/"))
        {
            pathAndFileName += "/";
        }
        pathAndFileName += GetFileName();
        // DoParse is passed to the reader as its parse step, and the reader itself is not kept.
        DictFileReader fileReader = new DictFileReader(pathAndFileName, DoParse);
    }

    /// <summary>
    /// 获取装备等级表的名字
    /// </summary>
    public string GetFileName()
    {
        return "dict_equip_equip_level.txt";
    }

    /// <summary>
    /// 解析文件
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        // Each parse creates new collections, so a second Load replaces earlier rows, while
        // references already taken from Dict or getList keep the old ones.
        m_dict = new Dictionary<int, DictEquipEquipLevel.Model>();
        m_list = new List<DictEquipEquipLevel.Model>();
        while(true)
        {
            string[] lineDatas = fileReader.ReadRow();
            // A null or zero-length row ends the loop, so no rows after it are read.
            if(lineDatas == null || lineDatas.Length == 0)
            {
                break;
            }
            DictEquipEquipLevel.Model model = new DictEquipEquipLevel.Model();
            model.id = DictTypeConvert.ParseInt(lineDatas[fileReader.typeName2Index["id"]]);
            model.level = DictTypeConvert.ParseInt(lineDatas[fileReader.typeName2Index["level"]]);
            model.cost = DictTypeConvert.ParseArrayString(lineDatas[fileReader.typeName2Index["cost"]]);

            // The first row with an id wins, and a later duplicate is logged and left out of both
            // collections, which keeps them in step.
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                m_list.Add(model);
            }
            else
            {
                Debug.LogError("DictEquipEquipLevel Parse:Same Key = " + model.id);
            }
        }

        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

        [Serializable]
        /// <summary>
	/// Model.装备等级表数据模型
	/// </summary>
        public class Model
        {
            /// <summary>
	/// The id.
	/// </summary>
	public int id;

            /// <summary>
	/// The level.
	/// </summary>
	public int level;

            /// <summary>
	/// The cost.
	/// </summary>
	public List<string> cost;




            /// <summary>
            /// Clone this instance.
            /// </summary>
            public virtual DictEquipEquipLevel.Model Clone()
		    {
			    // MemberwiseClone is shallow, so the clone shares the same cost list and changing
			    // that list's contents also changes the original.
			    DictEquipEquipLevel.Model model = this.MemberwiseClone () as DictEquipEquipLevel.Model;
			    return model;
		    }
        }
}
