/*
 * Holds level records read from one text file, each with a name, sprite name, integer quality,
 * ability string and a 64-bit exp value, keyed by integer id. Load sets the callback, builds the
 * file path and gives DoParse to a DictFileReader. DoParse converts every row, keeps the first
 * record per id in both the dictionary and the list, and signals completion with the file name.
 * GetModel and the accessors give null until the parse has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerXiayiLevel
{
    [Serializable]
    public class Model
    {
			public int id;
			public string name;
			public string spriteName;
			public int qulity;
			public string ability;
			public long exp;
    
        public virtual Model Clone()
        {
            Model ret = MemberwiseClone() as Model;
            return ret;
        }
    }

    private Dictionary<int, Model> m_dict;
    private List<Model> m_list;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    /// <summary>
    /// Exposes the live dictionary, not a copy; adding or removing entries through it leaves m_list
    /// unchanged, so the two can drift apart.
    /// </summary>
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
            Debug.LogError("DictPlayerXiayiLevel m_dict Is Null");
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
    /// Only the latest callback is kept; calling Load again overwrites the one passed before.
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
        return "dict_player_xiayi_level.txt";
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
			item.id = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["id"]]);
			item.name = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["name"]]);
			item.spriteName = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["spriteName"]]);
			item.qulity = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["qulity"]]);
			item.ability = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["ability"]]);
			// exp is parsed as a long, so values above the int range, such as 3000000000, can be
			// stored.
			item.exp = DictTypeConvert.ParseLong(arr[fileReader.typeName2Index["exp"]]);


            // A repeated id is logged with its value and dropped, so the record seen first in the
            // file is the one GetModel returns.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictPlayerXiayiLevel Parse:Same Key = " + item.id);
            }
        } while (true);

        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
