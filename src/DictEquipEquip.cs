/*
 * Holds the equipment table keyed by string id, plus three derived indexes: by quality value, by
 * the from column and by suit_equip_type. Load and DoParse fill the main dictionary and a
 * file-ordered list from dict_equip_equip.txt. The indexes are built lazily by InitDictIndexCaches
 * the first time one of the three lookup methods finds them unset, and they reflect whatever Dict
 * holds at that moment. Lookups that find no match return the shared defaultVal list instead of
 * null.
 */
using System.Collections.Generic;

/// <summary>
/// 装备表
/// </summary>	
public class DictEquipEquip
{

    Dictionary<string, Model> m_dict;
    List<Model> m_list;
    DictString_LoadFinishedCallBack m_loadFinishedCallBack;
    /// <summary>
    /// This empty list is returned by all three lookups when a key has no entries; it is a single
    /// instance, so every miss hands back the same object.
    /// </summary>
    public List<Model> defaultVal = new List<Model>();
    public DictEquipEquip()
    {

    }

    /// <summary>
    /// 按品质
    /// </summary>
    public Dictionary<int, List<Model>> qulityDictCaches;
    /// <summary>
    /// 按来源
    /// </summary>
    public Dictionary<int, List<Model>> fromDictCaches;

    /// <summary>
    /// Maps each non-empty suit_equip_type to the equipment that carries it; it is built together
    /// with the other two indexes.
    /// </summary>
    public Dictionary<string, List<Model>> suit_equip_caches;

    /// <summary>
    /// 按品质获取
    /// </summary>
    /// <param name="qulity"></param>
    /// <returns></returns>
    public List<Model> GetModelsByQulity(int qulity)
    {
        // Lazy build: the first lookup after loading constructs all three indexes, so the table
        // must already be parsed, because InitDictIndexCaches walks Dict.
        if (qulityDictCaches == null || fromDictCaches == null)
        {
            InitDictIndexCaches();
        }
        // Example: rows with qulity 3, 3 and 5 give {3: [two models], 5: [one model]}; asking for
        // 4 returns defaultVal.
        if (qulityDictCaches.ContainsKey(qulity))
        {
            return qulityDictCaches[qulity];
        }
        return defaultVal;
    }

    /// <summary>
    /// 按装备来获取
    /// </summary>
    /// <param name="equip_val"></param>
    /// <returns></returns>
    public List<Model> GetModelsByFrom(DictEquipEquipFromEnum equip_val)
    {
        // Same lazy build as in GetModelsByQulity; the indexes are shared, so whichever lookup
        // runs first builds all three.
        if (qulityDictCaches == null || fromDictCaches == null)
        {
            InitDictIndexCaches();
        }
        // The enum is cast to int because fromDictCaches is keyed by the raw from column parsed in
        // DoParse; an enum member whose number no row uses yields defaultVal.
        if (fromDictCaches.ContainsKey((int)equip_val))
        {
            return fromDictCaches[(int)equip_val];
        }
        return defaultVal;
    }

    public List<Model> GetSuitEquips(string suit_equip_type)
    {
        // The null test looks only at the quality and source indexes; suit_equip_caches is created
        // in the same call, so it is set whenever they are.
        if (qulityDictCaches == null || fromDictCaches == null)
        {
            InitDictIndexCaches();
        }
        // Keys use the default ordinal string comparison, so the argument must match the
        // suit_equip_type text exactly, including case.
        if (suit_equip_caches.ContainsKey(suit_equip_type))
        {
            return suit_equip_caches[suit_equip_type];
        }
        return defaultVal;
    }

    public void InitDictIndexCaches()
    {
        // Allocates fresh indexes on every call, so calling it again after a reload discards the
        // old groupings instead of adding to them.
        qulityDictCaches = new Dictionary<int, List<Model>>();
        fromDictCaches = new Dictionary<int, List<Model>>();
        suit_equip_caches = new Dictionary<string, List<Model>>();
        // Each model lands in exactly one quality list and one source list, and each list follows
        // the dictionary's enumeration order.
        foreach (var item in this.Dict)
        {
            if (!qulityDictCaches.ContainsKey(item.Value.qulity))
            {
                qulityDictCaches.Add(item.Value.qulity, new List<Model>());
            }
            qulityDictCaches[item.Value.qulity].Add(item.Value);
            if (!fromDictCaches.ContainsKey(item.Value.from))
            {
                fromDictCaches.Add(item.Value.from, new List<Model>());
            }
            fromDictCaches[item.Value.from].Add(item.Value);

            // Rows with a null or empty suit type are left out of the suit index only; they still
            // appear under quality and source.
            if (!string.IsNullOrEmpty(item.Value.suit_equip_type))
            {
                if (!suit_equip_caches.ContainsKey(item.Value.suit_equip_type))
                {
                    suit_equip_caches.Add(item.Value.suit_equip_type, new List<Model>());
                }
                suit_equip_caches[item.Value.suit_equip_type].Add(item.Value);
            }
        }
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
    /// Logs and returns null when the table is not parsed or the id is missing, so callers must
    /// check for null.
    /// </summary>
    public Model GetModel(string id)
    {
        if (m_dict == null)
        {
            UnityEngine.Debug.LogError("DictEquipEquip m_dict Is Null");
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
        // The callback is stored so that DoParse, passed to the DictFileReader as the parse step,
        // can report completion with the file name.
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
        return "dict_equip_equip.txt"; ;
    }

    void DoParse(DictFileReader fileReader)
    {
        // Fresh containers on each parse; the derived indexes are not touched here, so after a
        // reload they keep the old models until InitDictIndexCaches runs again.
        m_dict = new Dictionary<string, Model>();
        m_list = new List<Model>();
        while (true)
        {
            string[] o = fileReader.ReadRow();
            // Parsing stops at the first null or empty row.
            if (o == null || o.Length == 0) break;
            Model model = new Model();
			// Each cell is looked up by its column name through typeName2Index rather than by a
			// fixed position.
			model.id = DictTypeConvert.ParseString(o[fileReader.typeName2Index["id"]]);
			model.name = DictTypeConvert.ParseString(o[fileReader.typeName2Index["name"]]);
			model.equip_type = DictTypeConvert.ParseString(o[fileReader.typeName2Index["equip_type"]]);
			model.equip_sub_type = DictTypeConvert.ParseString(o[fileReader.typeName2Index["equip_sub_type"]]);
			model.equip_icon = DictTypeConvert.ParseString(o[fileReader.typeName2Index["equip_icon"]]);
			model.qulity_desc = DictTypeConvert.ParseString(o[fileReader.typeName2Index["qulity_desc"]]);
			// qulity is parsed as an int and becomes the key of qulityDictCaches.
			model.qulity = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["qulity"]]);
			model.star = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["star"]]);
			model.phy_attack = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["phy_attack"]]);
			model.mag_attack = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["mag_attack"]]);
			// The _lev and _star multipliers are parsed as doubles, while the base stats beside
			// them are ints.
			model.attack_lev = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["attack_lev"]]);
			model.attack_star = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["attack_star"]]);
			model.weapon_facor = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["weapon_facor"]]);
			model.attack_speed = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["attack_speed"]]);
			model.pyh_def = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["pyh_def"]]);
			model.mag_def = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["mag_def"]]);
			model.defence_lev = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["defence_lev"]]);
			model.defence_star = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["defence_star"]]);
			model.add_maxhp = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["add_maxhp"]]);
			model.hp_lev = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["hp_lev"]]);
			model.hp_star = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["hp_star"]]);
			model.add_maxmp = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["add_maxmp"]]);
			model.mp_lev = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["mp_lev"]]);
			model.mp_star = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["mp_star"]]);
			model.move_speed = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["move_speed"]]);
			model.neili = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["neili"]]);
			model.jinggu = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["jinggu"]]);
			model.shenfa = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["shenfa"]]);
			// The coin columns, equip_val and build_cost_equip_val are read as longs.
			model.shop_cost_coin = DictTypeConvert.ParseLong(o[fileReader.typeName2Index["shop_cost_coin"]]);
			model.cost_coin = DictTypeConvert.ParseLong(o[fileReader.typeName2Index["cost_coin"]]);
			model.equip_val = DictTypeConvert.ParseLong(o[fileReader.typeName2Index["equip_val"]]);
			model.build_cost_equip_val = DictTypeConvert.ParseLong(o[fileReader.typeName2Index["build_cost_equip_val"]]);
			// from is the key of fromDictCaches and is compared with DictEquipEquipFromEnum values
			// cast to int.
			model.from = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["from"]]);
			model.can_insert_good_num = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["can_insert_good_num"]]);
			model.extra_fun = DictTypeConvert.ParseString(o[fileReader.typeName2Index["extra_fun"]]);
			model.drop = DictTypeConvert.ParseString(o[fileReader.typeName2Index["drop"]]);
			// suit_equip_type feeds suit_equip_caches; an empty cell keeps the model out of that
			// index.
			model.suit_equip_type = DictTypeConvert.ParseString(o[fileReader.typeName2Index["suit_equip_type"]]);
			model.story = DictTypeConvert.ParseString(o[fileReader.typeName2Index["story"]]);
			model.neili_star = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["neili_star"]]);
			model.jinggu_star = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["jinggu_star"]]);
			model.shenfa_star = DictTypeConvert.ParseInt(o[fileReader.typeName2Index["shenfa_star"]]);
			// The columns from xixue_factor through unxuruo are all read as doubles; the three
			// _star columns just above them are ints.
			model.xixue_factor = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["xixue_factor"]]);
			model.hit_radio = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["hit_radio"]]);
			model.miss_radio = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["miss_radio"]]);
			model.pofang_radio = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["pofang_radio"]]);
			model.crit_radio = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["crit_radio"]]);
			model.crit_dmg_percent = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["crit_dmg_percent"]]);
			model.unxuanyun = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unxuanyun"]]);
			model.unjinggu = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unjinggu"]]);
			model.unhunshui = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unhunshui"]]);
			model.unfengyin = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unfengyin"]]);
			model.unjinfa = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unjinfa"]]);
			model.unmeihuo = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unmeihuo"]]);
			model.unxuruo = DictTypeConvert.ParseDouble(o[fileReader.typeName2Index["unxuruo"]]);
            // The first row for each id wins; duplicates are logged and kept out of both the
            // dictionary and the list.
            if (!m_dict.ContainsKey(model.id))
            {
                m_dict.Add(model.id, model);
                m_list.Add(model);
            }
            else
            {
                UnityEngine.Debug.LogError("DictEquipEquip Parse:Same Key = " + model.id);
            }
        }
        // The callback fires even when no rows were read, and the file name identifies this table
        // to the caller.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }

    #endregion

    /// <summary>
    /// 装备数据结构
    /// </summary>
    [System.Serializable]
    public class Model
    {

        public string id;
        public string name;
        public string equip_type;
        public string equip_sub_type;
        public string equip_icon;
        public string qulity_desc;
        public int qulity;
        public int star;
        public int phy_attack;
        public int mag_attack;
        public double attack_lev;
        public double attack_star;
        public int weapon_facor;
        public int attack_speed;
        public int pyh_def;
        public int mag_def;
        public double defence_lev;
        public double defence_star;
        public int add_maxhp;
        public double hp_lev;
        public double hp_star;
        public int add_maxmp;
        public double mp_lev;
        public double mp_star;
        public int move_speed;
        public int neili;
        public int jinggu;
        public int shenfa;
        public long shop_cost_coin;
        public long cost_coin;
        public long equip_val;
        public long build_cost_equip_val;
        public int from;
        public int can_insert_good_num;
        public string extra_fun;
        public string drop;
        public string suit_equip_type;
        public string story;
        public int neili_star;
        public int jinggu_star;
        public int shenfa_star;
        public double xixue_factor;
        public double hit_radio;
        public double miss_radio;
        public double pofang_radio;
        public double crit_radio;
        public double crit_dmg_percent;
        public double unxuanyun;
        public double unjinggu;
        public double unhunshui;
        public double unfengyin;
        public double unjinfa;
        public double unmeihuo;
        public double unxuruo;

        #region 拷贝

        public virtual Model Clone()
        {
            // Shallow copy, but Model holds only value fields and immutable strings, so the clone
            // can be changed field by field without touching the original.
            Model model = this.MemberwiseClone() as Model;
            return model;
        }

        #endregion




    }
}
