/*
 * Builds a table of hero image records, each with an integer id and three strings, from one text
 * file. Load joins the folder and file name and passes the path with DoParse to a DictFileReader.
 * DoParse reads rows until the reader gives none, files each record in both the dictionary and the
 * list, and then calls the stored callback. GetModel, Dict and getList only have data after
 * DoParse has run; before that GetModel logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictPlayerSelectHeroImage
{
    /// <summary>
    /// Clone makes a shallow copy, so a caller can edit the copy without changing the record held
    /// in the table.
    /// </summary>
    [Serializable]
    public class Model
    {
			public int id;
			public string name;
			public string hero_icon;
			public string resoure_name;
    
        public virtual Model Clone()
        {
            Model ret = MemberwiseClone() as Model;
            return ret;
        }
    }

    /// <summary>
    /// m_dict and m_list are filled together and hold the same record objects, the list in file
    /// order. Both are null until DoParse runs.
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
            Debug.LogError("DictPlayerSelectHeroImage m_dict Is Null");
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
        // The separator is added only when missing, so "Data" and "Data/" both give
        // "Data/dict_player_select_hero_image.txt".
        if (!path.EndsWith("/"))
        {
            path += "/";
        }
        path += GetFileName();
        DictFileReader fileReader = new DictFileReader(path, DoParse);
    }


    public string GetFileName()
    {
        return "dict_player_select_hero_image.txt";
    }

    void DoParse(DictFileReader fileReader)
    {
        // add all
        m_dict = new Dictionary<int, Model>();
        // New collections on each parse mean a second Load replaces the earlier records; a list
        // taken earlier from getList keeps its old contents.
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
			item.hero_icon = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["hero_icon"]]);
			item.resoure_name = DictTypeConvert.ParseString(arr[fileReader.typeName2Index["resoure_name"]]);


            if (m_dict.ContainsKey(item.id) == false)
            {
                m_dict.Add(item.id, item);
                m_list.Add(item);
            }
            else
            {
                Debug.LogError("DictPlayerSelectHeroImage Parse:Same Key = " + item.id);
            }
        } while (true);

        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack(GetFileName());
        }
    }
}
