/*
 * Loads the guide condition table into a dictionary keyed by guide_condition_id and a list in file
 * order. Each row gives an int id, a condition_type string, a list of condition_args strings and a
 * desc string. Load forms the full path from the folder and file name, stores the callback and
 * hands DoParse to a DictFileReader. DoParse rebuilds both collections, skips and logs rows whose
 * id repeats, and then reports the file name. Until then the collections are null, and GetModel
 * logs and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// DictGuideCondition
/// </summary>
public class DictGuideCondition 
{
    private Dictionary<int, DictGuideCondition.Model> m_dict;
    /// <summary>
    /// The same Model objects as m_dict, in the order the rows were read.
    /// </summary>
    private List<DictGuideCondition.Model> m_list;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DictGuideCondition()
    {
        
    }

    /// <summary>
    /// 获取字典接口
    /// </summary>
    public Dictionary<int, DictGuideCondition.Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    
    public List<DictGuideCondition.Model> getList()
    {
        return m_list;
    }

    /// <summary>
    /// 查字典接口
    /// </summary>
    public DictGuideCondition.Model GetModel(int guide_condition_id)
    {
        // A call made before parsing lands here, logs and returns null.
        if(m_dict == null)
        {
            Debug.LogError("DictGuideCondition m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(guide_condition_id))
        {
            return m_dict[guide_condition_id];
        }
        // A missing id logs its number and returns null, so callers must check the result.
        Debug.LogError("error id:" + guide_condition_id);
        return null;
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string pathAndFileName = path;
        // Makes sure exactly one slash separates the folder from the file name: "Cfg" becomes
        // "Cfg/dict_guide_condition.txt".
        if(!pathAndFileName.EndsWith("/"))
        {
            pathAndFileName += "/";
        }
        pathAndFileName += GetFileName();
        // The reader gets DoParse as its parse step and is not stored afterwards.
        DictFileReader fileReader = new DictFileReader(pathAndFileName, DoParse);
    }

    /// <summary>
    /// 获取 条件逻辑表 的名字
    /// </summary>
    public string GetFileName()
    {
        return "dict_guide_condition.txt";
    }

    /// <summary>
    /// 解析文件
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        // New collections each time, so a reload discards old conditions, although lists obtained
        // earlier from getList still hold them.
        m_dict = new Dictionary<int, DictGuideCondition.Model>();
        m_list = new List<DictGuideCondition.Model>();
        while(true)
        {
            string[] lineDatas = fileReader.ReadRow();
            // A null or zero-length row is treated as the end of the table.
            if(lineDatas == null || lineDatas.Length == 0)
            {
                break;
            }
            DictGuideCondition.Model model = new DictGuideCondition.Model();
            // Each column is found through the reader's name-to-index lookup, so the columns are
            // located by header name rather than by fixed position.
            model.guide_condition_id = DictTypeConvert.ParseInt(lineDatas[fileReader.typeName2Index["guide_condition_id"]]);
            model.condition_type = DictTypeConvert.ParseString(lineDatas[fileReader.typeName2Index["condition_type"]]);
            model.condition_args = DictTypeConvert.ParseArrayString(lineDatas[fileReader.typeName2Index["condition_args"]]);
            model.desc = DictTypeConvert.ParseString(lineDatas[fileReader.typeName2Index["desc"]]);

            // The first row with a given id is kept; later ones are only logged.
            if(!m_dict.ContainsKey(model.guide_condition_id))
            {
                m_dict.Add(model.guide_condition_id, model);
                m_list.Add(model);
            }
            else
            {
                Debug.LogError("DictGuideCondition Parse:Same Key = " + model.guide_condition_id);
            }
        }

        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

        [Serializable]
        /// <summary>
	/// Model.条件逻辑表数据模型
	/// </summary>
        public class Model
        {
            /// <summary>
	/// The guide_condition_id.
	/// </summary>
	public int guide_condition_id;

            /// <summary>
	/// The condition_type.
	/// </summary>
	public string condition_type;

            /// <summary>
	/// The condition_args.
	/// </summary>
	public List<string> condition_args;

            /// <summary>
	/// The desc.
	/// </summary>
	public string desc;




            /// <summary>
            /// Clone this instance.
            /// </summary>
            public virtual DictGuideCondition.Model Clone()
		    {
			    // MemberwiseClone copies field references, so the clone and the original share one
			    // condition_args list.
			    DictGuideCondition.Model model = this.MemberwiseClone () as DictGuideCondition.Model;
			    return model;
		    }
        }
}
