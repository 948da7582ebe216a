/*
 * Loads quiz questions from dict_system_question.txt, keyed by integer id. Each row has a title, a
 * list of answer strings, a questionAnswer number and a zuozhe string. Load passes DoParse to a
 * DictFileReader, and DoParse rebuilds the dictionary and list, then invokes the stored callback
 * with the file name.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictSystemQuestion
{
	private Dictionary<int, Model> m_dict;
	private List<Model> m_list;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictSystemQuestion()
	{
	}

	public Dictionary<int, Model> Dict
	{
		get { return m_dict; }
	}

	/// <summary>
	/// Returns the table's own list, not a copy, so changes made through it alter the loaded data.
	/// </summary>
	public List<Model> getList()
	{
		return m_list;
	}

	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictSystemQuestion m_dict Is Null");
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
			return "dict_system_question.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		// Reads until ReadRow gives null or an empty row. An empty file therefore leaves an empty
		// but non-null dictionary and list, and the callback still fires.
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

			model.answers = DictTypeConvert.ParseArrayString(row[fileReader.typeName2Index["answers"]]);

			model.questionAnswer = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["questionAnswer"]]);

			model.zuozhe = DictTypeConvert.ParseString(row[fileReader.typeName2Index["zuozhe"]]);

			if( !m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictSystemQuestion Parse:Same Key = " + model.id);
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
		public List<string> answers;
		public int questionAnswer;
		public string zuozhe;

 		/// <summary>
 		/// The copy shares the answers list with the original row.
 		/// </summary>
 		public virtual Model Clone()
 		{
			Model model = this.MemberwiseClone() as Model;
			return model;
 		}
	}
}
