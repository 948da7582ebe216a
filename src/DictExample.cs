/*
 * Loads the example table, with an int id and a firstname string per row, into a dictionary keyed
 * by id and a list in file order. Load joins the folder and file name, keeps the callback and
 * passes DoParse to a DictFileReader. DoParse replaces both collections, fills them from every row
 * until the reader returns no row, and then calls the callback with the file name. Lookups made
 * before that find null collections.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// DictExample
/// </summary>
public class DictExample 
{
    private Dictionary<int, DictExample.Model> m_dict;
    /// <summary>
    /// Holds the same rows as m_dict, in the order they were read; duplicates are skipped in both.
    /// </summary>
    private List<DictExample.Model> m_list;
    
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DictExample()
    {
        
    }

    /// <summary>
    /// 获取字典接口
    /// </summary>
    public Dictionary<int, DictExample.Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    
    public List<DictExample.Model> getList()
    {
        return m_list;
    }

    /// <summary>
    /// 查字典接口
    /// </summary>
    public DictExample.Model GetModel(int id)
    {
        // A lookup made before any parse logs an error and returns null.
        if(m_dict == null)
        {
            Debug.LogError("DictExample m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        // Unknown ids also give null, so callers have to check the result.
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
        // For example, "Tables" becomes "Tables/dict_example.txt", and "Tables/" gets no second
        // slash.
        if(!pathAndFileName.EndsWith("/"))
        {
            pathAndFileName += "/";
        }
        pathAndFileName += GetFileName();
        DictFileReader fileReader = new DictFileReader(pathAndFileName, DoParse);
    }

    /// <summary>
    /// 获取例子的名字
    /// </summary>
    public string GetFileName()
    {
        return "dict_example.txt";
    }

    /// <summary>
    /// 解析文件
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        // New collections on every parse mean that reloading drops the old rows instead of merging
        // with them.
        m_dict = new Dictionary<int, DictExample.Model>();
        m_list = new List<DictExample.Model>();
        while(true)
        {
            string[] lineDatas = fileReader.ReadRow();
            // Stops at the first null or empty row, and nothing after it is parsed.
            if(lineDatas == null || lineDatas.Length == 0)
            {
                break;
            }
            DictExample.Model model = new DictExample.Model();
            model.id = DictTypeConvert.ParseInt(lineDatas[fileReader.typeName2Index["id"]]);
            model.firstname = DictTypeConvert.ParseString(lineDatas[fileReader.typeName2Index["firstname"]]);

            // When an id repeats, the first row stays and the repeat is only logged.
            if(!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                m_list.Add(model);
            }
            else
            {
                Debug.LogError("DictExample Parse:Same Key = " + model.id);
            }
        }

        // Nothing is reported when no callback was given.
        if(m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

        [Serializable]
        /// <summary>
	/// Model.例子数据模型
	/// </summary>
        public class Model
        {
            /// <summary>
	/// The id.
	/// </summary>
	public int id;

            /// <summary>
	/// The firstname.
	/// </summary>
	public string firstname;




            /// <summary>
            /// Clone this instance.
            /// </summary>
            public virtual DictExample.Model Clone()
		    {
			    // With only an int and a string field, this shallow copy shares nothing that can
			    // be changed in place.
			    DictExample.Model model = this.MemberwiseClone () as DictExample.Model;
			    return model;
		    }
        }
}
