/*
 * Loads one table of per-row attribute values into a dictionary keyed by integer id and a list in
 * file order. Apart from id and name, each column is parsed as a double. Each stat name is paired
 * with a column of the same stem plus _lev, and both are stored as separate fields with no
 * arithmetic done here. Load, DoParse and the stored callback run in the same order as in the
 * other tables, and lookups before DoParse return null.
 */
using System;
using System.Collections.Generic;

public class DictPlayerSelectHeroAttribute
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
    public int id;    //Id
    public string name;    //name
    /// <summary>
    /// Stored exactly as parsed. attack and attack_lev are separate fields, and nothing in this
    /// class combines them.
    /// </summary>
    public double attack;    //attack
    public double attack_lev;    //attack_lev
    public double defence;    //defence
    public double defence_lev;    //defence_lev
    public double hp;    //hp
    public double hp_lev;    //hp_lev
    public double mp;    //mp
    public double mp_lev;    //mp_lev
    public double jingu;    //jingu
    public double jingu_lev;    //jingu_lev
    public double shenfa;    //shenfa
    public double shenfa_lev;    //shenfa_lev
    public double neili;    //neili
    public double neili_lev;    //neili_lev

    /*****基本克隆*****/
    public virtual Model Clone()
    {
      // Every field is a double, an int or a string, so this shallow copy is fully independent of
      // the loaded row.
      Model model = MemberwiseClone() as Model;
      return model;
    }
  }

  /*****************************提供获取字典对象与list对象方法***********************************/
  //获取字典对象
  public Dictionary<int, Model> Dict
  {
    // Returns the live dictionary, so a caller that edits it changes the values other code reads.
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
    // Null until DoParse has run.
    if (null == m_dict)
    {
      UnityEngine.Debug.LogError("DictPlayerSelectHeroAttribute m_dict Is Null");
      return null;
    }
    // A missing id is logged and returns null, so callers must check before reading the stats.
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
    // "Dict" becomes "Dict/dict_player_select_hero_attribute.txt"; an existing trailing "/" is
    // kept as is.
    if (!filePath.EndsWith(@"/"))
      filePath += @"/";
    filePath += GetFileName();
    DictFileReader xmlReader = new DictFileReader(filePath, DoParse);//异步加载          
  }

  public string GetFileName()
  {
    return "dict_player_select_hero_attribute.txt";
  }

  //解析数据
  private void DoParse(DictFileReader fileReader)
  {
    // New collections on each parse, so a reload discards previous rows.
    m_dict = new Dictionary<int, Model>();
    m_list = new List<Model>();
    string[] values;
    while ((values = fileReader.ReadRow()) != null)
    {
      // An empty row stops the loop, and nothing after it is read.
      if (0 == values.Length) break;
      Model model = new Model();
      model.id = DictTypeConvert.ParseInt(values[fileReader.typeName2Index["id"]]);
      model.name = DictTypeConvert.ParseString(values[fileReader.typeName2Index["name"]]);
      // From here on, every column goes through ParseDouble, so whole numbers in the file become
      // doubles, for example 10 becomes 10.0.
      model.attack = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["attack"]]);
      model.attack_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["attack_lev"]]);
      model.defence = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["defence"]]);
      model.defence_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["defence_lev"]]);
      model.hp = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["hp"]]);
      model.hp_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["hp_lev"]]);
      model.mp = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["mp"]]);
      model.mp_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["mp_lev"]]);
      model.jingu = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["jingu"]]);
      model.jingu_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["jingu_lev"]]);
      model.shenfa = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["shenfa"]]);
      model.shenfa_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["shenfa_lev"]]);
      model.neili = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["neili"]]);
      model.neili_lev = DictTypeConvert.ParseDouble(values[fileReader.typeName2Index["neili_lev"]]);
      // For ids 2, 3, 2, the first 2 and then 3 are stored; the later 2 is logged and left out of
      // both collections.
      if (!m_dict.ContainsKey(model.id))
      {
        m_dict.Add(model.id, model);
        m_list.Add(model);
      }
      else
        UnityEngine.Debug.LogError("DictPlayerSelectHeroAttribute Parse:Same Key = " + model.id);
    }
    // Invoked once, after the last row has been added.
    if (null != m_loadFinishedCallBack)
      m_loadFinishedCallBack(GetFileName());
  }
}
