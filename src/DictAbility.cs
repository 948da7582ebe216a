/*
 * Loads the ability table from dict_ability.txt and serves its rows by id. Load builds the file
 * path and hands DoParse to a DictFileReader. DoParse reads rows until it gets a null or empty
 * one, turns each row into a Model by column name, keeps the first row for each id, and then calls
 * the load callback with the file name. Dict, getList and GetModel have data only after DoParse
 * has run; before that, Dict and getList return null and GetModel logs an error and returns null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DictAbility
{
    /// <summary>
    /// Id-to-row lookup filled by DoParse; it stays null until the first parse.
    /// </summary>
    private Dictionary<string, Model> m_dict;
    private List<Model> m_list;
    /// <summary>
    /// Set by Load and called at the end of each parse.
    /// </summary>
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    #region 外部接口

    [System.Serializable]
    public class Model
    {
        public string id;     //ID
        public string name;        //技能名称
        public string desc;        //描述
        public double phy_attack;//物理攻击力
        public double mag_attack;//魔法攻击力
        public double sward_weapon_facor;        //单手剑伐值
        public double saber_weapon_facor;        //双手剑伐值
        public double boxing_weapon_facor;       //拳脚伐值
        public double gun_weapon_facor;        //枪械伐值
        public double wand_weapon_facor;        //法杖伐值
        public double attack_speed;        //攻击速度
        public double pyh_def;        //物攻防御
        public double mag_def;        //法攻防御
        public double add_maxhp;        //增加生命值
        public double add_maxmp;        //增加法力值
        public double move_speed;        //移动速度
        public double neili;     //内力
        public double jinggu;        //精骨
        public double shenfa;        //身法
        public double xixue_factor;       //吸血比例
        public double hit_radio;        //命中率
        public double miss_radio;        //闪避率
        public double pofang_radio;        //破防
        public double crit_radio;        //暴击率
        public double crit_dmg_percent;        //爆伤率
        public double unxuanyun;        //免疫眩晕
        public double unjinggu;        //免疫禁骨
        public double unhunshui;        //免疫昏睡
        public double unfengyin;        //免疫封印
        public double unjinfa;//免疫禁法
        public double unmeihuo;        //免疫魅惑
        public double unxuruo;        //免疫虚弱


        /// <summary>
        /// Shallow copy; every field is a string or a double, so changing the copy's fields leaves
        /// the table row as it was.
        /// </summary>
        public virtual Model Clone()
        {
            Model clone = this.MemberwiseClone() as Model;
            return clone;
        }
    };

    #endregion

    #region 外部接口

    public Dictionary<string, Model> Dict
    {
        get
        {
            // Hands out the live dictionary, so edits made by callers change what GetModel
            // returns.
            return m_dict;
        }
    }

    public List<Model> getList()
    {
        // Rows in file order, without the duplicate ids DoParse rejected.
        return m_list;
    }
    #endregion

    public Model GetModel(string id)
    {
        // Null here means no parse has completed yet.
        if (m_dict == null)
        {
            Debug.LogError("DictAbility m_dict Is Null");
            return null;
        }

        // A missing id logs an error and returns null rather than throwing, so callers must check
        // the result.
        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }
        else
        {
            Debug.LogError("error id:" + id);
            return null;
        }
    }

    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        string file_path = path;
        // A slash is added only when missing, so "Data" and "Data/" both give
        // "Data/dict_ability.txt".
        if (!file_path.EndsWith("/"))
            file_path += "/";
        file_path += GetFileName();

        // The reader is not kept; parsed rows reach this object only through the DoParse callback.
        DictFileReader fileReader = new DictFileReader(file_path, DoParse);
    }

    public string GetFileName()
    {
        return "dict_ability.txt";
    }

    private void DoParse(DictFileReader fileReader)
    {
        // Fresh collections on every parse, so a reload replaces the table instead of merging into
        // it.
        m_dict = new Dictionary<string, Model>();
        m_list = new List<Model>();
        while (true)
        {
            string[] row = fileReader.ReadRow();
            // A null or zero-length row from ReadRow ends the table.
            if (row == null || row.Length == 0)
            {
                break;
            }

            Model info = new Model();
            // Each cell is found through typeName2Index by column name, so the order of columns in
            // the file does not matter.
            info.id = DictTypeConvert.ParseString(row[fileReader.typeName2Index["id"]]);
            info.name = DictTypeConvert.ParseString(row[fileReader.typeName2Index["name"]]);
            info.desc = DictTypeConvert.ParseString(row[fileReader.typeName2Index["desc"]]);
            info.phy_attack = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["phy_attack"]]);
            info.mag_attack = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["mag_attack"]]);
            info.sward_weapon_facor = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["sward_weapon_facor"]]);
            info.saber_weapon_facor = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["saber_weapon_facor"]]);
            info.boxing_weapon_facor = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["boxing_weapon_facor"]]);
            info.gun_weapon_facor = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["gun_weapon_facor"]]);
            info.wand_weapon_facor = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["wand_weapon_facor"]]);
            info.attack_speed = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["attack_speed"]]);
            info.pyh_def = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["pyh_def"]]);
            info.mag_def = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["mag_def"]]);
            info.add_maxhp = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["add_maxhp"]]);
            info.add_maxmp = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["add_maxmp"]]);
            info.move_speed = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["move_speed"]]);
            info.neili = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["neili"]]);
            info.jinggu = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["jinggu"]]);
            info.shenfa = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["shenfa"]]);
            info.xixue_factor = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["xixue_factor"]]);
            info.hit_radio = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["hit_radio"]]);
            info.miss_radio = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["miss_radio"]]);
            info.pofang_radio = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["pofang_radio"]]);
            info.crit_radio = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["crit_radio"]]);
            info.crit_dmg_percent = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["crit_dmg_percent"]]);
            info.unxuanyun = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unxuanyun"]]);
            info.unjinggu = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unjinggu"]]);
            info.unhunshui = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unhunshui"]]);
            info.unfengyin = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unfengyin"]]);
            info.unjinfa = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unjinfa"]]);
            info.unmeihuo = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unmeihuo"]]);
            info.unxuruo = DictTypeConvert.ParseDouble(row[fileReader.typeName2Index["unxuruo"]]);


            // On a repeated id the first row stays and the later one is only logged, so the
            // dictionary and the list hold the same rows.
            if (!m_dict.ContainsKey(info.id))
            {
                m_dict.Add(info.id, info);
                m_list.Add(info);
            }
            else
                Debug.LogError("DictAbility Parse:Same Key = " + info.id);
        }
        // The callback receives the file name rather than the table itself.
        if (m_loadFinishedCallBack != null)
            m_loadFinishedCallBack(GetFileName());
    }
}
