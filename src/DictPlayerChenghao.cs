/*
 * Loads one table into a dictionary keyed by integer id and a list in file order. Load stores the
 * callback, builds the path and hands DoParse to a DictFileReader. DoParse rebuilds both
 * collections, skips rows with a repeated id, and then reports the file name. Until then, GetModel
 * logs and returns null.
 */
using System;
using System.Collections.Generic;

public class DictPlayerChenghao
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
    /// Dictionary key; only the first row with each id is kept.
    /// </summary>
    public int id;    //Id
    public string name;    //name
    public string spriteName;    //spriteName
    public int qulity;    //qulity
    public string jihuo;    //jihuo
    public string peidai;    //peidai
    /// <summary>
    /// tasks is parsed from one cell by ParseArrayString. Clone shares this list with the original,
    /// so changes to it show up in both.
    /// </summary>
    public List<string> tasks;    //tasks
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
    // Returns the internal dictionary, so callers that modify it change the loaded table.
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
    // m_dict is null until DoParse completes.
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictPlayerChenghao m_dict Is Null");
      return null;
    }
    // An unknown id is logged and returns null instead of throwing.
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
    // Example: "Dict" becomes "Dict/dict_player_chenghao.txt".
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_player_chenghao.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // Rebuilt on every parse, so a reload drops the earlier rows.
    m_dict = new Dictionary<int, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // An empty row ends parsing early.
      if (0 == values.Length) break;
      Model model = new Model();
      model.id = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["id"]]);
      model.name = DictTypeConvert.ParseString(values[fileReader.typeName2Index["name"]]);
      model.spriteName = DictTypeConvert.ParseString(values[fileReader.typeName2Index["spriteName"]]);
      // qulity is the only integer column besides id; the rest are strings or a string list.
      model.qulity = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["qulity"]]);
      model.jihuo = DictTypeConvert.ParseString(values[fileReader.typeName2Index["jihuo"]]);
      model.peidai = DictTypeConvert.ParseString(values[fileReader.typeName2Index["peidai"]]);
      model.tasks = DictTypeConvert.ParseArrayString(values[fileReader.typeName2Index["tasks"]]);
      model.desc = DictTypeConvert.ParseString(values[fileReader.typeName2Index["desc"]]);
      // For ids 1, 1, 2, the dictionary and list hold the first 1 and then 2; the repeat is
      // logged.
      if (!m_dict.ContainsKey(model.id))
      {
        m_dict.Add(model.id, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictPlayerChenghao Parse:Same Key = " + model.id);
    }
    // Runs only after every row is stored.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
