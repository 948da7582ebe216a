/*
 * Loads level records from one text file into a dictionary by integer id and a list in file order.
 * Each row fills numeric level and quality fields, 64-bit value fields, plain strings and three
 * string lists. Load gives DoParse to a DictFileReader along with the full path; DoParse builds
 * fresh collections, adds each row unless its id was already seen, and then calls the stored
 * callback with the file name. Lookups log an error and return null before that point or for
 * unknown ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerXiuweiLev
{
    /// <summary>
    /// Clone is shallow: the copy shares the advance_add, advance_task and custom_tasks lists with
    /// the original, so adding to a list on the copy also changes the stored record. Only the value
    /// and string fields are separate.
    /// </summary>
    [Serializable]
    public class Model
    {
			public int id;
			public string name;
			public int big_lev;
			public int small_lev;
			public int qulity;
			public string spriteName;
			public List<string> advance_add;
			public List<string> advance_task;
			public List<string> custom_tasks;
			public string desc;
			public string small_name;
			public long current_lev_xiuwei_val;
			public long xiuwei_val;
    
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

    /// <summary>
    /// Returns the stored record itself; callers that want to change it without affecting the table
    /// should change a Clone instead.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictPlayerXiuweiLev m_dict Is Null");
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
    /// The path must not be null. A folder without a trailing slash gets one, so "Tables" gives
    /// "Tables/dict_player_xiuwei_lev.txt".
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
        return "dict_player_xiuwei_lev.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // add all
        m_dict = new Dictionary<int, Model>();
        m_list = new List<Model>();
        Model item;
        do
        {
            // Parsing stops at the first null or zero-length row, so every row after it is
            // ignored.
            string[] arr = fileReader.ReadRow();
            if (arr == null || arr.Length == 0)
            {
                break;
            }

            item = new Model();
			item.id = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["id"]]);
			item.name = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["name"]]);
			item.big_lev = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["big_lev"]]);
			item.small_lev = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["small_lev"]]);
			item.qulity = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["qulity"]]);
			item.spriteName = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["spriteName"]]);
			// These three columns go through ParseArrayString and become string lists, while desc
			// and small_name stay single strings.
			item.advance_add = DictTypeConvert.ParseArrayString(arr[fileReader.typeName2Index["advance_add"]]);
			item.advance_task = DictTypeConvert.ParseArrayString(arr[fileReader.typeName2Index["advance_task"]]);
			item.custom_tasks = DictTypeConvert.ParseArrayString(arr[fileReader.typeName2Index["custom_tasks"]]);
			item.desc = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["desc"]]);
			item.small_name = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["small_name"]]);
			item.current_lev_xiuwei_val = DictTypeConvert.ParseLong(arr[fileReader.typeName2Index["current_lev_xiuwei_val"]]);
			item.xiuwei_val = DictTypeConvert.ParseLong(arr[fileReader.typeName2Index["xiuwei_val"]]);


            // Records stay in the list in the order their rows were read; a second row with the
            // same id is logged and left out of both collections.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictPlayerXiuweiLev Parse:Same Key = " + item.id);
            }
        } while (true);

        // The callback fires only after all rows have been read and only if one was given to Load.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
