/*
 * Holds the tower-group table keyed by integer id, filled when Load hands DoParse to a
 * DictFileReader for dict_chapter_pata_group.txt. DoParse rebuilds an id dictionary and a list in
 * file order, keeping the first row for each id, then reports the file name to the stored
 * callback. GetModel, Dict, getList and GetListByDays all read that loaded state, so they only
 * return data after a parse has run.
 */
using System.Collections.Generic;

/// <summary>
/// 塔组表
/// </summary>	
public class DictChapterPataGroup
{

    Dictionary<int, Model> m_dict;
    List<Model> m_list;
    DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictChapterPataGroup()
    {

    }
    /// <summary>
    /// Needs a loaded table, since it walks getList(). Builds a fresh list on each call by testing
    /// every group's open_days in file order; with open_days [1, 3, 5], day 3 includes the group
    /// and day 2 skips it.
    /// </summary>
    public List<Model> GetListByDays(int day)
    {
        List<Model> ls = new List<Model>() ;
        foreach (var item in getList())
        {
            if (item.open_days.Contains(day))
            {
                ls.Add(item);
            }
        }
        return ls;
    }
    public Dictionary<int, Model> Dict
    {
        get
        {
            return m_dict;
        }
    }

    public List<Model> getList()
    {
        return m_list;
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictChapterPataGroup m_dict Is Null");
            return null;
        }
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        UnityEngine.Debug.LogError("error id:" + id);
        return null;
    }

    #region 加载数据

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(path, DoParse);
    }

    public string GetFileName()
    {
        return "dict_chapter_pata_group.txt"; ;
    }

    void DoParse(DictFileReader fileReader)
    {
        // New containers on each parse, so a second Load replaces earlier rows rather than merging
        // with them.
        m_dict = new Dictionary<int, Model>();
        m_list = new List<Model>();
        while (true)
        {
            string[] o = fileReader.ReadRow();
            // A null or empty row marks the end of the data.
            if (o == null || o.Length == 0) break;
            Model model = new Model();
			model.id = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["id"]]);
			model.name = DictTypeConvert.ParseString(o[fileReader.typeName2Index["name"]]);
			model.open_days = DictTypeConvert.ParseArrayInt(o[fileReader.typeName2Index["open_days"]]);
            // The first row for an id wins; later duplicates are logged and left out of both the
            // dictionary and the list, which keeps the two in step.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                m_list.Add(model);
            }
            else
            {
                UnityEngine.Debug.LogError("DictChapterPataGroup Parse:Same Key = " + model.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    #endregion

    /// <summary>
    /// 塔组数据结构
    /// </summary>
    [System.Serializable]
    public class Model
    {

        public int id;
        public string name;
        public List<int> open_days;

        #region 拷贝

        public virtual Model Clone()
        {
            // Shallow copy: the clone and the original share the same open_days list object, so
            // changing one's list changes the other's.
            Model model = this.MemberwiseClone() as Model;
            return model;
        }

        #endregion




    }
}
