/*
 * Loads scheduled push notification rows from dict_system_push_message.txt, keyed by integer id.
 * Each row has a title, an SPMId, a message type, name and text, and Days and Time kept as
 * strings. Load passes DoParse to a DictFileReader, and DoParse rebuilds the table from the rows,
 * then calls back with the file name. Until that has run, Dict and getList return null.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictSystemPushMessage
{
	private Dictionary<int, Model> m_dict;
	private List<Model> m_list;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictSystemPushMessage()
	{
	}

	public Dictionary<int, Model> Dict
	{
		get { return m_dict; }
	}

	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// Both the not-loaded case and an unknown id give null with a logged error, so the two can
	/// only be told apart from the log.
	/// </summary>
	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictSystemPushMessage m_dict Is Null");
			return null;
		}
		if( m_dict.ContainsKey(id) )
		{
			return m_dict[id];
		}
		Debug.LogError("error id:" + id);
		return null;
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string fullName = path;
		if(!fullName.EndsWith("/"))
		{
			fullName += "/";
		}
		fullName += GetFileName();
		DictFileReader fileReader = new DictFileReader(fullName, new DictFileReader.LoadFinishedCallBack(DoParse));
	}

	public string GetFileName()
	{
			return "dict_system_push_message.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while(true)
		{
			string[] row = fileReader.ReadRow();
			if (row == null || row.Length == 0)
			{
				break;
			}
			Model model = new Model();

			model.id = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["id"]]);

			model.title = DictTypeConvert.ParseString(row[fileReader.typeName2Index["title"]]);

			model.SPMId = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["SPMId"]]);

			model.MsgType = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["MsgType"]]);

			model.MsgName = DictTypeConvert.ParseString(row[fileReader.typeName2Index["MsgName"]]);

			model.MsgText = DictTypeConvert.ParseString(row[fileReader.typeName2Index["MsgText"]]);

			// Days and Time stay strings here, and this loader does not turn them into days or
			// times.
			model.Days = DictTypeConvert.ParseString(row[fileReader.typeName2Index["Days"]]);

			model.Time = DictTypeConvert.ParseString(row[fileReader.typeName2Index["Time"]]);

			// A repeated id keeps the first row and logs the later one. Only id is checked for
			// duplicates, not SPMId.
			if( !m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictSystemPushMessage Parse:Same Key = " + model.id);
			}
		}
		if( m_loadFinishedCallBack != null )
		{
			m_loadFinishedCallBack.Invoke(GetFileName());
		}
	}
	[System.Serializable]
 	public class Model
 	{
		public int id;
		public string title;
		public int SPMId;
		public int MsgType;
		public string MsgName;
		public string MsgText;
		public string Days;
		public string Time;

 		public virtual Model Clone()
 		{
			Model model = this.MemberwiseClone() as Model;
			return model;
 		}
	}
}
