/*
 * Holds the scene table keyed by string id, where each row gives a scene name and a texture name.
 * Load joins the folder path and the file name, adding a slash if one is missing, and hands
 * DoParse to a DictFileReader. DoParse fills a dictionary and a file-ordered list, logs and drops
 * duplicate ids, then passes the file name to the callback so the caller can tell which table
 * finished.
 */
using System.Collections.Generic;

/// <summary>
/// 场景表
/// </summary>	
public class DictChapterScene
{

    Dictionary<string, Model> m_dict;
    List<Model> m_list;
    DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public DictChapterScene()
    {

    }
    public Dictionary<string, Model> Dict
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

    /// <summary>
    /// Returns null in two cases, each logged separately: the table has not been parsed yet, or the
    /// id is absent.
    /// </summary>
    public Model GetModel(string id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictChapterScene m_dict Is Null");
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
        // Without this step, "Data" plus the file name would give "Datadict_chapter_scene.txt"; a
        // path such as "Data/" is left as is.
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();
        DictFileReader dictFileReader = new DictFileReader(path, DoParse);
    }

    public string GetFileName()
    {
        return "dict_chapter_scene.txt"; ;
    }

    void DoParse(DictFileReader fileReader)
    {
        // New containers on every parse, so reloading replaces the old rows instead of adding to
        // them.
        m_dict = new Dictionary<string, Model>();
        m_list = new List<Model>();
        while (true)
        {
            string[] o = fileReader.ReadRow();
            // Reading stops at the first null or empty row.
            if (o == null || o.Length == 0) break;
            Model model = new Model();
			model.id = DictTypeConvert.ParseString(o[fileReader.typeName2Index["id"]]);
			model.sceneName = DictTypeConvert.ParseString(o[fileReader.typeName2Index["sceneName"]]);
			model.sceneTex = DictTypeConvert.ParseString(o[fileReader.typeName2Index["sceneTex"]]);
            // The first row for an id is kept; a repeated id is logged and skipped in both
            // containers, so the list never holds a model that the dictionary lacks.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                m_list.Add(model);
            }
            else
            {
                UnityEngine.Debug.LogError("DictChapterScene Parse:Same Key = " + model.id);
            }
        }
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    #endregion

    /// <summary>
    /// 场景数据结构
    /// </summary>
    [System.Serializable]
    public class Model
    {

        public string id;
        public string sceneName;
        public string sceneTex;

        #region 拷贝

        public virtual Model Clone()
        {
            Model model = this.MemberwiseClone() as Model;
            return model;
        }

        #endregion




    }
}
