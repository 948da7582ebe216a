/*
 * Reads a table of integer records with level, count, exp and coin columns from one text file and
 * keys them by id. Load appends the fixed file name to the given folder and passes DoParse to a
 * DictFileReader. DoParse rebuilds the dictionary and list from the reader's rows, skips repeated
 * ids, and finally calls the stored callback with the file name. Lookups return null until that
 * parse has happened.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerShuangxiu
{
    [Serializable]
    public class Model
    {
			public int id;
			public int level;
			public int count;
			public int exp;
			public int coin;
    
        public virtual Model Clone()
        {
            Model ret = MemberwiseClone() as Model;
            return ret;
        }
    }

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
            Debug.LogError("DictPlayerShuangxiu m_dict Is Null");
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
    /// The path must not be null, since EndsWith is called on it. An empty path becomes
    /// "/dict_player_shuangxiu.txt", and "Config" becomes "Config/dict_player_shuangxiu.txt".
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
        return "dict_player_shuangxiu.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // add all
        m_dict = new Dictionary<int, Model>();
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
			// Every field is read from the cell at the position typeName2Index gives for that
			// column name, so fields are found by header name rather than by a fixed index.
			item.id = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["id"]]);
			item.level = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["level"]]);
			item.count = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["count"]]);
			item.exp = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["exp"]]);
			item.coin = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["coin"]]);


            // With rows of ids 1, 2, 2 and 3, the second row with id 2 is logged and skipped,
            // leaving three records in both the dictionary and the list.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictPlayerShuangxiu Parse:Same Key = " + item.id);
            }
        } while (true);

        // The callback is optional and is called only after the loop ends; it gets the bare file
        // name, not the full path.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
