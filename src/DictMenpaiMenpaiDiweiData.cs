/*
 * Reads one table into a dictionary keyed by lv and a list in file order. It uses the same order
 * of steps as the other tables: Load stores the callback and starts the reader, then DoParse
 * rebuilds both collections and reports the file name. Before DoParse runs, m_dict is null and
 * every GetModel call logs and returns null.
 */
using System;
using System.Collections.Generic;

public class DictMenpaiMenpaiDiweiData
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
    /// lv is the dictionary key, so each lv value should appear only once in the file; a repeat is
    /// dropped.
    /// </summary>
    public int lv;    //lv
    public string name;    //name
    public int weiwang;    //威望
    /// <summary>
    /// taskIDs and fuli_rewards are each parsed from one cell by ParseArrayString. Clone shares
    /// these lists with the original row.
    /// </summary>
    public List<string> taskIDs;    //可接天命任务
    public List<string> fuli_rewards;    //福利
    public string desc;    //desc

    /*****基本克隆*****/
    public virtual Model Clone()
    {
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
  public Model GetModel(int lv)
  {
    // Looks up by lv, even though the error text below calls it an id.
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictMenpaiMenpaiDiweiData m_dict Is Null");
      return null;
    }
    if (m_dict.ContainsKey(lv))
      return m_dict[lv];
    UnityEngine.Debug.LogError("error id:" + lv);
    return null;
  }


  //加载表格
  public void Load(string path, DictString_LoadFinishedCallBack callBack)
  {
    m_loadFinishedCallBack = callBack;
    string filePath = path;
    // Example: "Dict" becomes "Dict/dict_menpai_menpai_diwei_data.txt"; a path that already ends
    // in "/" gets no second one.
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_menpai_menpai_diwei_data.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // Replaced on each parse, so reloading discards rows from an earlier load.
    m_dict = new Dictionary<int, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // An empty row stops the loop, so rows after it are never parsed.
      if (0 == values.Length) break;
      Model model = new Model();
      model.lv = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["lv"]]);
      model.name = DictTypeConvert.ParseString(values[fileReader.typeName2Index["name"]]);
      model.weiwang = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["weiwang"]]);
      model.taskIDs = DictTypeConvert.ParseArrayString(values[fileReader.typeName2Index["taskIDs"]]);
      model.fuli_rewards = DictTypeConvert.ParseArrayString(values[fileReader.typeName2Index["fuli_rewards"]]);
      model.desc = DictTypeConvert.ParseString(values[fileReader.typeName2Index["desc"]]);
      // With lv values 1, 2, 2, only the first row for 2 is kept, and the second is logged as a
      // duplicate key.
      if (!m_dict.ContainsKey(model.lv))
      {
        m_dict.Add(model.lv, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictMenpaiMenpaiDiweiData Parse:Same Key = " + model.lv);
    }
    // Called only after every row is stored, so the callback can use GetModel straight away.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
