/*
 * Reads one table whose rows are keyed by the string id column, not an integer. Load builds the
 * path and gives DoParse to a DictFileReader. DoParse rebuilds the dictionary and list, keeps only
 * the first row for each id, and then passes the file name to the stored callback. Lookups compare
 * the key text exactly, and they return null with a log entry before parsing finishes or when no
 * row matches.
 */
using System;
using System.Collections.Generic;

public class DictMenpaiMenpaiShiwu
{
  //Dictionary对象，key=id
  private Dictionary<string, Model> m_dict;
  //List对象，存储了表格所有的配置信息
  private List<Model> m_list;
  //异步加载完成后的回调
  private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

  /*****************************配置对象***********************************/
  [Serializable]
  public class Model
  {
    /// <summary>
    /// Kept as text and used as the dictionary key, so "01" and "1" are two different entries, and
    /// case counts.
    /// </summary>
    public string id;    //Id
    public string name;    //name
    public int type;    //type
    public string classId;    //classId
    public string porpId;    //porpId
    public string objId;    //objId
    public int num;    //num
    public string descSpeed;    //descSpeed
    public string descUnit;    //descUnit
    public string descBtn;    //descBtn
    public string descGuaji;    //descGuaji
    public string word;    //word

    /*****基本克隆*****/
    public virtual Model Clone()
    {
      // Every field of this Model is an int or a string, so a shallow copy is enough: changing a
      // clone's fields leaves the loaded row unchanged.
      Model model = MemberwiseClone() as Model;
      return model;
    }
  }

  /*****************************提供获取字典对象与list对象方法***********************************/
  //获取字典对象
  public Dictionary<string, Model> Dict
  {
    // Returns the internal dictionary itself, so changes made by callers affect every later
    // lookup.
    get { return m_dict; }
  }

  //获取list对象
  public List<Model> getList()
  {
    return m_list;
  }

  //通过id获得模型
  public Model GetModel(string id)
  {
    // m_dict stays null until DoParse has run, so an early call is logged and returns null.
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictMenpaiMenpaiShiwu m_dict Is Null");
      return null;
    }
    // A null id makes Dictionary<string, Model>.ContainsKey throw ArgumentNullException before the
    // error log below is reached.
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
    // Adds "/" only if missing, so "Dict" becomes "Dict/dict_menpai_menpai_shiwu.txt".
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    // The callback stored above is read inside DoParse, so it has to be set before the reader is
    // created.
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_menpai_menpai_shiwu.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // Replaced on every parse, so a reload discards earlier rows.
    m_dict = new Dictionary<string, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // An empty row ends the table; any rows after it are ignored.
      if (0 == values.Length) break;
      Model model = new Model();
      model.id = DictTypeConvert.ParseString(values[fileReader.typeName2Index["id"]]);
      model.name = DictTypeConvert.ParseString(values[fileReader.typeName2Index["name"]]);
      // type and num go through ParseInt; all other columns are kept as strings.
      model.type = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["type"]]);
      model.classId = DictTypeConvert.ParseString(values[fileReader.typeName2Index["classId"]]);
      model.porpId = DictTypeConvert.ParseString(values[fileReader.typeName2Index["porpId"]]);
      model.objId = DictTypeConvert.ParseString(values[fileReader.typeName2Index["objId"]]);
      model.num = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["num"]]);
      model.descSpeed = DictTypeConvert.ParseString(values[fileReader.typeName2Index["descSpeed"]]);
      model.descUnit = DictTypeConvert.ParseString(values[fileReader.typeName2Index["descUnit"]]);
      model.descBtn = DictTypeConvert.ParseString(values[fileReader.typeName2Index["descBtn"]]);
      model.descGuaji = DictTypeConvert.ParseString(values[fileReader.typeName2Index["descGuaji"]]);
      model.word = DictTypeConvert.ParseString(values[fileReader.typeName2Index["word"]]);
      // Duplicate ids keep the first row. For ids "a", "b", "a", both collections hold the first
      // "a" and "b", and the second "a" is logged.
      if (!m_dict.ContainsKey(model.id))
      {
        m_dict.Add(model.id, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictMenpaiMenpaiShiwu Parse:Same Key = " + model.id);
    }
    // Fires once, after every row has been stored.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
