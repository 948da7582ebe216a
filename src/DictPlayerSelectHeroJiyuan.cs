/*
 * Loads id and name pairs from one text file into a lookup by integer id and a list in file order.
 * Load builds the path, keeps the callback and hands DoParse to a DictFileReader. DoParse turns
 * each row into a Model, keeps the first row for each id, and reports the file name through the
 * callback once the rows run out.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerSelectHeroJiyuan
{
    [Serializable]
    public class Model
    {
			public int id;
			public string name;
    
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
    /// Returns the stored object itself rather than a copy, so edits by the caller change the
    /// table. Both a table that is not loaded yet and an unknown id give null after an error is
    /// logged.
    /// </summary>
    public Model GetModel(int id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictPlayerSelectHeroJiyuan m_dict Is Null");
            return null;
        }

        if (m_dict.ContainsKey(id))
        {
            return m_dict[id];
        }

        Debug.LogError("error id:" + id);
        return null;
    }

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
        return "dict_player_select_hero_jiyuan.txt";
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
            // The first null or zero-length row from the reader ends parsing; nothing after it is
            // read.
            if (arr == null || arr.Length == 0)
            {
                break;
            }

            item = new Model();
			item.id = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["id"]]);
			item.name = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["name"]]);


            // When two rows share an id, the first stays and the later one is only logged, so the
            // list never holds more records than the dictionary.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictPlayerSelectHeroJiyuan Parse:Same Key = " + item.id);
            }
        } while (true);

        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
