/*
 * Loads a two-column table of id and lastName into a dictionary by id and a list in file order.
 * Load builds the path and starts a DictFileReader with DoParse. DoParse rebuilds both
 * collections, keeps the first row per id, and then calls the stored callback with the file name.
 * Lookups made before that return null and log an error.
 */
using System;
using System.Collections.Generic;

public class DictNameLast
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
    /// Dictionary key; any later row with the same id is discarded.
    /// </summary>
    public int id;    //id
    public string lastName;    //lastName

    /*****基本克隆*****/
    public virtual Model Clone()
    {
      // Only an int and a string are copied, so the clone can be edited without touching the
      // table.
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
    // Null before DoParse has run, so early lookups log and return null.
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictNameLast m_dict Is Null");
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
    // "Dict" and "Dict/" both lead to "Dict/dict_name_last.txt".
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_name_last.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // Built fresh on every parse, so a reload replaces earlier rows.
    m_dict = new Dictionary<int, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // The first empty row ends the read, and rows after it are skipped.
      if (0 == values.Length) break;
      Model model = new Model();
      model.id = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["id"]]);
      model.lastName = DictTypeConvert.ParseString(values[fileReader.typeName2Index["lastName"]]);
      // For ids 4, 9, 4, the list holds the first 4 and then 9; the second 4 is logged and
      // dropped.
      if (!m_dict.ContainsKey(model.id))
      {
        m_dict.Add(model.id, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictNameLast Parse:Same Key = " + model.id);
    }
    // Called once, after the last row is stored.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
