/*
 * Holds the rows of one table as Model objects, reachable by integer id through a dictionary and
 * in file order through a list. Load builds the file path and gives DoParse to a DictFileReader.
 * DoParse later replaces both collections, fills them row by row and then reports the file name
 * through the stored callback. Until DoParse has run, Dict and getList return null and GetModel
 * logs an error and returns null, so lookups belong after the callback fires.
 */
using System;
using System.Collections.Generic;

public class DictMenpaiMenpaiData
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
    /// Key for both collections; DoParse drops any later row that repeats an id already seen.
    /// </summary>
    public int id;    //Id
    public string name;    //name
    public string icon;    //门派图标
    public string zhenpaifabao;    //历方宝
    public string zhenpaibaodian;    //掌门宝典
    public string zushi;    //诞生祖师
    public string zhangmen;    //掌门
    public string jindiId;    //禁地Id
    public int addjiyuanTimes;    //增加机缘参数
    public int addLevel;    //历代祖师境界
    /// <summary>
    /// Each of these lists comes from a single cell through DictTypeConvert.ParseArrayInt, which
    /// decides how the cell is split.
    /// </summary>
    public List<int> born_attri;    //初始属性
    public List<int> born_image;    //角色形象
    public List<int> born_jiyuan;    //机缘
    public int rate;    //加入概率
    public int allowExitTimes;    //容许脱离宗门歷练次数
    public string mingshengType;    //宗门名声
    public int mingshengValue;    //加入增加名声
    public List<string> join_conditions;    //加入条件
    public string desc01;    //宗门介绍
    public string desc02;    //宗门特色
    public string log;    //建宗小传

    /*****基本克隆*****/
    public virtual Model Clone()
    {
      // MemberwiseClone makes a shallow copy. Value and string fields are duplicated, but
      // born_attri, born_image, born_jiyuan and join_conditions still point at the table row's own
      // lists, so editing a clone's list also changes the loaded row.
      Model model = MemberwiseClone() as Model;
      return model;
    }
  }

  /*****************************提供获取字典对象与list对象方法***********************************/
  //获取字典对象
  public Dictionary<int, Model> Dict
  {
    // Returns the live dictionary rather than a copy, so a caller that adds or removes entries
    // changes what every later GetModel sees.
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
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictMenpaiMenpaiData m_dict Is Null");
      return null;
    }
    // A missing id is logged and yields null instead of throwing, so every caller has to check the
    // result.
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
    // A separator is added only when it is missing, so "Dict" and "Dict/" both become
    // "Dict/dict_menpai_menpai_data.txt".
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    // DoParse is passed to the reader here and reads m_loadFinishedCallBack when it runs, which is
    // why the callback is stored first.
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_menpai_menpai_data.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // New collections on every parse mean a second Load replaces the earlier rows instead of
    // appending to them.
    m_dict = new Dictionary<int, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // An empty row ends parsing, so no row after it in the file is read.
      if (0 == values.Length) break;
      Model model = new Model();
      // Each cell is located through typeName2Index by its header name, so a field follows its
      // column's name, not its position in the file.
      model.id = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["id"]]);
      model.name = DictTypeConvert.ParseString(values[fileReader.typeName2Index["name"]]);
      model.icon = DictTypeConvert.ParseString(values[fileReader.typeName2Index["icon"]]);
      model.zhenpaifabao = DictTypeConvert.ParseString(values[fileReader.typeName2Index["zhenpaifabao"]]);
      model.zhenpaibaodian = DictTypeConvert.ParseString(values[fileReader.typeName2Index["zhenpaibaodian"]]);
      model.zushi = DictTypeConvert.ParseString(values[fileReader.typeName2Index["zushi"]]);
      model.zhangmen = DictTypeConvert.ParseString(values[fileReader.typeName2Index["zhangmen"]]);
      model.jindiId = DictTypeConvert.ParseString(values[fileReader.typeName2Index["jindiId"]]);
      model.addjiyuanTimes = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["addjiyuanTimes"]]);
      model.addLevel = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["addLevel"]]);
      model.born_attri = DictTypeConvert.ParseArrayInt(values[fileReader.typeName2Index["born_attri"]]);
      model.born_image = DictTypeConvert.ParseArrayInt(values[fileReader.typeName2Index["born_image"]]);
      model.born_jiyuan = DictTypeConvert.ParseArrayInt(values[fileReader.typeName2Index["born_jiyuan"]]);
      model.rate = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["rate"]]);
      model.allowExitTimes = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["allowExitTimes"]]);
      model.mingshengType = DictTypeConvert.ParseString(values[fileReader.typeName2Index["mingshengType"]]);
      model.mingshengValue = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["mingshengValue"]]);
      model.join_conditions = DictTypeConvert.ParseArrayString(values[fileReader.typeName2Index["join_conditions"]]);
      model.desc01 = DictTypeConvert.ParseString(values[fileReader.typeName2Index["desc01"]]);
      model.desc02 = DictTypeConvert.ParseString(values[fileReader.typeName2Index["desc02"]]);
      model.log = DictTypeConvert.ParseString(values[fileReader.typeName2Index["log"]]);
      // The first row with a given id wins. For ids 3, 5, 3, both collections hold the first 3 and
      // then 5, and the second 3 is only logged, so the list and dictionary always contain the
      // same models.
      if (!m_dict.ContainsKey(model.id))
      {
        m_dict.Add(model.id, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictMenpaiMenpaiData Parse:Same Key = " + model.id);
    }
    // Runs once after the last row. The file name is passed so that one callback shared by several
    // tables can tell which one finished.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
