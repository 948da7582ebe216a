/*
 * Loads purchase records of integer vip, ruby and coin values, keyed by integer id, from one text
 * file. Load records the callback, builds the path from the folder and the fixed file name, and
 * passes DoParse to a DictFileReader. DoParse fills the dictionary and the list in step, keeps
 * only the first row for each id, and ends by calling the callback with the file name. Lookups log
 * an error and give null before parsing or for a missing id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictRechargeBuyCoin
{
    [Serializable]
    public class Model
    {
			public int id;
			public int vip;
			public int ruby;
			public int coin;
    
        public virtual Model Clone()
        {
            Model ret = MemberwiseClone() as Model;
            return ret;
        }
    }

    /// <summary>
    /// Both collections stay null until DoParse runs, so getList and Dict can return null to an
    /// early caller.
    /// </summary>
    private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public Dictionary<int, Model> Dict
    {
        get { return m_dict; }
    }

    public List<Model> getList()
    {
        return m_list;
    }

    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictRechargeBuyCoin m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }

        Debug.LogError("error id:" + id);
        return null;
    }

    /// <summary>
    /// The path must not be null. "Shop" and "Shop/" both lead to
    /// "Shop/dict_recharge_buy_coin.txt".
    /// </summary>
    public void Load(string path, DictString_LoadFinishedCallBack callBack)
    {
        m_loadFinishedCallBack = callBack;
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();
        DictFileReader fileReader = new DictFileReader(path, DoParse);
    }


    public string GetFileName()
    {
        return "dict_recharge_buy_coin.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // add all
        m_dict = new Dictionary<int, Model>();
        // A new list and dictionary are made on each parse, so records from an earlier load are
        // dropped rather than merged.
        m_list = new List<Model>();
        Model item;
        do
        {
            string[] arr = fileReader.ReadRow();
            if (arr == null || arr.Length == 0)
            {
                break;
            }

            item = new Model();
			item.id = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["id"]]);
			item.vip = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["vip"]]);
			item.ruby = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["ruby"]]);
			item.coin = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["coin"]]);


            // If the file has two rows with id 5, only the first is kept and the second is logged
            // as a repeated key.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictRechargeBuyCoin Parse:Same Key = " + item.id);
            }
        } while (true);

        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
