/*
 * Loads the guide unit table into a dictionary keyed by guide_unit_id and a list in file order.
 * Each row holds an int id, three int lists (guide_steps, key_steps, equip_unit_ids), an int
 * canJump and a desc string. Load makes the path, keeps the callback and passes DoParse to a
 * DictFileReader. DoParse rebuilds both collections, keeping only the first row for each id, and
 * then calls the callback with the file name. Before that parse the collections are null, and
 * lookups log an error and return null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// DictGuideUnit
/// </summary>
public class DictGuideUnit 
{
    private Dictionary<int, DictGuideUnit.Model> m_dict;
    /// <summary>
    /// Mirrors m_dict in file order; a row whose id repeats is in neither collection.
    /// </summary>
    private List<DictGuideUnit.Model> m_list;
    
    /// <summary>
    /// Set by Load and invoked by DoParse once all rows are read; it may be null.
    /// </summary>
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// 构造函数
    /// </summary>
    public DictGuideUnit()
    {
        
    }

    /// <summary>
    /// 获取字典接口
    /// </summary>
    public Dictionary<int, DictGuideUnit.Model> Dict
    {
        get
        {
            return m_dict;
        }
    }
    
    public List<DictGuideUnit.Model> getList()
    {
        return m_list;
    }

    /// <summary>
    /// 查字典接口
    /// </summary>
    public DictGuideUnit.Model GetModel(int guide_unit_id)
    {
        // Guards against calls made before DoParse has created the dictionary.
        if(m_dict == null)
        {
            Debug.LogError("DictGuideUnit m_dict Is Null");
            return null;
        }
        if(m_dict.ContainsKey(guide_unit_id))
        {
            return m_dict[guide_unit_id];
        }
        // An id that is not in the table logs an error and yields null.
        Debug.LogError("error id:" + guide_unit_id);
        return null;
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string pathAndFileName = path;
        // "Guide" becomes "Guide/dict_guide_unit.txt", and a path already ending in "/" is not
        // given a second slash.
        if(!pathAndFileName.EndsWith("/"))
        {
            pathAndFileName += "/";
        }
        pathAndFileName += GetFileName();
        DictFileReader fileReader = new DictFileReader(pathAndFileName, DoParse);
    }

    /// <summary>
    /// 获取引导单元表的名字
    /// </summary>
    public string GetFileName()
    {
        return "dict_guide_unit.txt";
    }

    /// <summary>
    /// 解析文件
    /// </summary>
    private void DoParse(DictFileReader fileReader)
    {
        // Collections are recreated on every parse, so a reload replaces the previous units rather
        // than adding to them.
        m_dict = new Dictionary<int, DictGuideUnit.Model>();
        m_list = new List<DictGuideUnit.Model>();
        while(true)
        {
            string[] lineDatas = fileReader.ReadRow();
            // Parsing stops at the first null or empty row.
            if(lineDatas == null || lineDatas.Length == 0)
            {
                break;
            }
            DictGuideUnit.Model model = new DictGuideUnit.Model();
            model.guide_unit_id = DictTypeConvert.ParseInt(lineDatas[fileReader.typeName2Index["guide_unit_id"]]);
            model.guide_steps = DictTypeConvert.ParseArrayInt(lineDatas[fileReader.typeName2Index["guide_steps"]]);
            model.key_steps = DictTypeConvert.ParseArrayInt(lineDatas[fileReader.typeName2Index["key_steps"]]);
            model.equip_unit_ids = DictTypeConvert.ParseArrayInt(lineDatas[fileReader.typeName2Index["equip_unit_ids"]]);
            // canJump is kept as an int, exactly as parsed, not as a bool.
            model.canJump = DictTypeConvert.ParseInt(lineDatas[fileReader.typeName2Index["canJump"]]);
            model.desc = DictTypeConvert.ParseString(lineDatas[fileReader.typeName2Index["desc"]]);

            // A repeated guide_unit_id is logged and dropped, so the first occurrence in the file
            // is the one that is used.
            if(!m_dict.ContainsKey(model.guide_unit_id))
            {
                m_dict.Add(model.guide_unit_id, model);
                m_list.Add(model);
            }
            else
            {
                Debug.LogError("DictGuideUnit Parse:Same Key = " + model.guide_unit_id);
            }
        }

        if(m_loadFinishedCallBack != null)
        {
            // The name passed back is the bare file name, not the full path.
            m_loadFinishedCallBack(GetFileName());
        }
    }

        [Serializable]
        /// <summary>
	/// Model.引导单元表数据模型
	/// </summary>
        public class Model
        {
            /// <summary>
	/// The guide_unit_id.
	/// </summary>
	public int guide_unit_id;

            /// <summary>
	/// The guide_steps.
	/// </summary>
	public List<int> guide_steps;

            /// <summary>
	/// The key_steps.
	/// </summary>
	public List<int> key_steps;

            /// <summary>
	/// The equip_unit_ids.
	/// </summary>
	public List<int> equip_unit_ids;

            /// <summary>
	/// The canJump.
	/// </summary>
	public int canJump;

            /// <summary>
	/// The desc.
	/// </summary>
	public string desc;




            /// <summary>
            /// Clone this instance.
            /// </summary>
            public virtual DictGuideUnit.Model Clone()
		    {
			    // The copy is shallow: guide_steps, key_steps and equip_unit_ids are the same list
			    // objects in both the clone and the original, so editing one list edits both.
			    DictGuideUnit.Model model = this.MemberwiseClone () as DictGuideUnit.Model;
			    return model;
		    }
        }
}
