/*
 * Turns the rows of one text file into level records keyed by integer id, with quality, two 64-bit
 * exp values, several strings and one string list. Load stores the callback, forms the path from
 * folder and file name, and gives DoParse to a DictFileReader. DoParse fills a new dictionary and
 * list in step, rejects repeated ids with an error log, and calls the callback once no rows
 * remain. Until then the lookups give null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerYueliLevel
{
    /// <summary>
    /// Clone copies the fields one by one, so the copy and the original share the same advance_task
    /// list object; strings and numbers are copied.
    /// </summary>
    [Serializable]
    public class Model
    {
			public int id;
			public string name;
			public int qulity;
			public string advance_add;
			public long upExp;
			public long leijiExp;
			public string spriteName;
			public List<string> advance_task;
			public string reward_task;
    
        public virtual Model Clone()
        {
            Model ret = MemberwiseClone() as Model;
            return ret;
        }
    }

    /// <summary>
    /// The list keeps file order and the dictionary gives lookup by id; both refer to the same
    /// Model objects.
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

    /// <summary>
    /// A null return means either that parsing has not run or that no row had this id; the logged
    /// message tells which.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictPlayerYueliLevel m_dict Is Null");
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
    /// Calling Load again stores the new callback and, once parsing runs, replaces both collections
    /// with newly built ones.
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
        return "dict_player_yueli_level.txt";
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
			item.qulity = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["qulity"]]);
			// advance_add is read as one string here, while advance_task is split into a list by
			// ParseArrayString.
			item.advance_add = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["advance_add"]]);
			// upExp and leijiExp are parsed as longs, so either can exceed the int range.
			item.upExp = DictTypeConvert.ParseLong(arr[fileReader.typeName2Index["upExp"]]);
			item.leijiExp = DictTypeConvert.ParseLong(arr[fileReader.typeName2Index["leijiExp"]]);
			item.spriteName = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["spriteName"]]);
			item.advance_task = DictTypeConvert.ParseArrayString(arr[fileReader.typeName2Index["advance_task"]]);
			item.reward_task = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["reward_task"]]);


            // The first row with a given id is kept; later rows with the same id are logged and
            // discarded.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictPlayerYueliLevel Parse:Same Key = " + item.id);
            }
        } while (true);

        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
