/*
 * Builds a table of records keyed by a string id, each with class, prop and object id strings and
 * an integer speed, from one text file. Load appends the file name to the folder path and passes
 * DoParse to a DictFileReader. DoParse creates new collections, stores each row unless its id is
 * already present, and calls the callback with the file name when the reader runs out of rows.
 * GetModel gives null before parsing or for an unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictProduceMining
{
    [Serializable]
    public class Model
    {
			public string id;
			public string class_id;
			public string prop_id;
			public string obj_id;
			public int speed;
    
        public virtual Model Clone()
        {
            Model ret = MemberwiseClone() as Model;
            return ret;
        }
    }

    /// <summary>
    /// Keys use the default string comparison of Dictionary, which is case-sensitive: "A1" and "a1"
    /// are two separate entries.
    /// </summary>
    private Dictionary<string, Model> m_dict;
    private List<Model> m_list;
    private DictString_LoadFinishedCallBack m_loadFinishedCallBack;

    public Dictionary<string, Model> Dict
    {
        get { return m_dict; }
    }

    public List<Model> getList()
    {
        return m_list;
    }

    /// <summary>
    /// A null id makes ContainsKey throw ArgumentNullException instead of returning null.
    /// </summary>
    public Model GetModel(string id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictProduceMining m_dict Is Null");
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
        return "dict_produce_mining.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // add all
        m_dict = new Dictionary<string, Model>();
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
			// The id is kept as text, so "01" and "1" stay distinct keys and no number conversion
			// is done.
			item.id = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["id"]]);
			item.class_id = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["class_id"]]);
			item.prop_id = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["prop_id"]]);
			item.obj_id = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["obj_id"]]);
			item.speed = DictTypeConvert.ParseInt(arr[fileReader.typeName2Index["speed"]]);


            // A repeated id is reported and skipped, so the first row in the file wins and the
            // list holds one entry per key.
            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictProduceMining Parse:Same Key = " + item.id);
            }
        } while (true);

        // The callback is called only when one was supplied, and only after the whole file has
        // been read.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
