/*
 * Loads a two-column table of id and firstname into a dictionary by id and a list in file order.
 * Load starts a DictFileReader with DoParse. DoParse rebuilds both collections, keeps the first
 * row for each id, and then calls the stored callback with the file name. GetModel returns null,
 * with a log entry, before parsing or for an unknown id.
 */
using System;
using System.Collections.Generic;

public class DictNameFamily
{
  //Dictionary对象，key=id
  private Dictionary<int, Model> m_dict;
  //List对象，存储了表格所有的配置信息
  private List<Model> m_list;
  //异步加载完成后的回调
  private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

  /*****************************配置对象***********************************/
  [Serializable]
  public class Model
  {
    /// <summary>
    /// Dictionary key; a repeated id in the file is dropped and logged.
    /// </summary>
    public int id;    //id
    public string firstname;    //firstname

    /*****基本克隆*****/
    public virtual Model Clone()
    {
      // The fields are an int and a string, so the shallow copy is independent of the loaded row.
      Model model = MemberwiseClone() as Model;
      return model;
    }
  }

  /*****************************提供获取字典对象与list对象方法***********************************/
  //获取字典对象
  public Dictionary<int, Model> Dict
  {
    get { return m_dict; }
  }

  //获取list对象
  public List<Model> getList()
  {
    return m_list;
  }

  //通过id获得模型
  public Model GetModel(int id)
  {
    // Null until DoParse runs, so early lookups only log and return null.
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictNameFamily m_dict Is Null");
      return null;
    }
    if (m_dict.ContainsKey(id))
      return m_dict[id];
    UnityEngine.Debug.LogError("error id:" + id);
    return null;
  }


  //加载表格
  public void Load(string path, DictString_LoadFinishedCallBack callBack)
  {
    m_loadFinishedCallBack = callBack;
    string filePath = path;
    // "Dict" becomes "Dict/dict_name_family.txt"; an existing trailing "/" is left alone.
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_name_family.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // Reloading replaces these, so rows from an earlier load do not remain.
    m_dict = new Dictionary<int, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // Parsing stops at the first empty row.
      if (0 == values.Length) break;
      Model model = new Model();
      model.id = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["id"]]);
      model.firstname = DictTypeConvert.ParseString(values[fileReader.typeName2Index["firstname"]]);
      // For ids 7, 7, only the first row is stored in both the dictionary and the list.
      if (!m_dict.ContainsKey(model.id))
      {
        m_dict.Add(model.id, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictNameFamily Parse:Same Key = " + model.id);
    }
    // Reports completion only after all rows are stored.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
