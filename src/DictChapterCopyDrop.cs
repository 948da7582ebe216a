/*
 * Holds one drop table in memory. Load builds the file URL from a folder plus GetFileName and
 * hands DoParse to a DictFileReader. DoParse reads rows until it gets an empty one, fills m_dict
 * by id and m_list in file order, then calls the stored callback with the file name. GetModel
 * looks a row up by id, and GetModels groups rows by copy_id in a cache built from Dict on first
 * use. Until parsing has run, m_dict and m_list are null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class DictChapterCopyDrop
{
    [Serializable]
    public class Model
    {
        public string id;

		public string copy_id;

		public List<String> equip_id;

		public double drop_equip_radio;

		public List<String> good_id;

		public Int32 good_num;

		public double drop_good_radio;

        public virtual Model Clone()
        {
            // MemberwiseClone is shallow, so the clone shares the equip_id and good_id lists with
            // the original and changing one list changes both.
            Model target = this.MemberwiseClone() as Model;
            return target;
        }
    }

    /// <summary>
    /// Keyed by copy_id; it stays null until the first GetModels or InitDictIndexCaches call.
    /// </summary>
    public Dictionary<string, List<DictChapterCopyDrop.Model>> dictIndexCaches;
    /// <summary>
    /// Parsing must have finished first, because building the cache iterates Dict. An unknown id
    /// gets a fresh empty list, so edits to it don't touch the cache; a known id gets the cached
    /// list itself.
    /// </summary>
    public List<DictChapterCopyDrop.Model> GetModels(string indexID)
    {
        if (dictIndexCaches == null)
        {
            InitDictIndexCaches();
        }
        if (dictIndexCaches.ContainsKey(indexID))
        {
            return dictIndexCaches[indexID];
        }
        else
        {
            return new List<DictChapterCopyDrop.Model>();
        }
    }

    public void InitDictIndexCaches()
    {
        // A new dictionary is made on every call, so rebuilding drops the groups from earlier
        // data; within a group, rows keep Dict's enumeration order.
        dictIndexCaches = new Dictionary<string, List<DictChapterCopyDrop.Model>>();
        foreach (KeyValuePair<string, DictChapterCopyDrop.Model> kvp in Dict)
        {
            if (!dictIndexCaches.ContainsKey(kvp.Value.copy_id))
            {
                dictIndexCaches.Add(kvp.Value.copy_id, new List<DictChapterCopyDrop.Model>());
            }
            dictIndexCaches[kvp.Value.copy_id].Add(kvp.Value);
        }
    }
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
    /// Logs and returns null in both failure cases, when nothing is loaded and when the id is
    /// unknown, so callers must null-check.
    /// </summary>
    public Model GetModel(string id)
    {
        if (m_dict == null)
        {
            Debug.LogError("DictChapterCopyDrop m_dict Is Null");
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
		// The callback is stored before the reader is created, so it is in place whenever DoParse
		// runs.
		m_loadFinishedCallBack = callBack;

		string url = path;
		// For example, "Config" and "Config/" both give "Config/dict_chapter_copy_drop.txt".
		if ( !url.EndsWith("/") )
		{
			url += "/";
		}
		url += GetFileName();

		DictFileReader fileReader = new DictFileReader(url, DoParse);
	}

	public string GetFileName()
	{
		return "dict_chapter_copy_drop.txt";
	}
	
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<string, Model>();
        m_list = new List<Model>();
		while (true)
		{
			string[] arData = fileReader.ReadRow();

			// A null row or a zero-length row ends the parse.
			if (arData == null || arData.Length == 0)
				break;
			
			Model item = new Model();

			
			// Each column is looked up by header name through typeName2Index, so the order of
			// columns in the file doesn't matter.
			item.id = DictTypeConvert.ParseString( arData[fileReader.typeName2Index["id"]] );
			item.copy_id = DictTypeConvert.ParseString( arData[fileReader.typeName2Index["copy_id"]] );
			item.equip_id = DictTypeConvert.ParseArrayString(arData[fileReader.typeName2Index["equip_id"]]);
			item.drop_equip_radio = DictTypeConvert.ParseDouble(arData[fileReader.typeName2Index["drop_equip_radio"]]);
			item.good_id = DictTypeConvert.ParseArrayString(arData[fileReader.typeName2Index["good_id"]]);
			item.good_num = DictTypeConvert.ParseInt(arData[fileReader.typeName2Index["good_num"]]);
			item.drop_good_radio = DictTypeConvert.ParseDouble(arData[fileReader.typeName2Index["drop_good_radio"]]);
			// When an id repeats, the first row is kept and later ones are logged and left out of
			// both m_dict and m_list, so m_list holds one row per id in order of first appearance.
			if (!m_dict.ContainsKey(item.id))
			{
				m_dict.Add( item.id, item );
                m_list.Add(item);
			}
			else
			{
				Debug.LogError("DictChapterCopyDrop Parse:Same Key = " + item.id);
			}
		}

        // The callback fires even when no rows were read; the file name tells it which table
        // finished.
        if (m_loadFinishedCallBack != null)
        {
            m_loadFinishedCallBack.Invoke(GetFileName());
        }
	}
}
