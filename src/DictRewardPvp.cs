/*
 * Loads PvP rank reward rows from dict_reward_pvp.txt, keyed by integer id. Each row has a minRank
 * to maxRank range and a list of reward strings. Load passes DoParse to a DictFileReader, and
 * DoParse rebuilds the table, then tells the caller's callback which file finished.
 */
using UnityEngine;
using System.Collections.Generic;

public class DictRewardPvp
{
	private Dictionary<int, Model> m_dict;
	private List<Model> m_list;
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	public DictRewardPvp()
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

	public Model GetModel(int id)
	{
		if( m_dict == null )
		{
			Debug.LogError("DictRewardPvp m_dict Is Null");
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
			return "dict_reward_pvp.txt";
	}

	private void DoParse(DictFileReader fileReader)
	{
		// New instances replace the old ones, so a Dict or list reference taken before a second
		// Load keeps the earlier data.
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

			model.minRank = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["minRank"]]);

			model.maxRank = DictTypeConvert.ParseInt(row[fileReader.typeName2Index["maxRank"]]);

			model.rewards = DictTypeConvert.ParseArrayString(row[fileReader.typeName2Index["rewards"]]);

			if( !m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictRewardPvp Parse:Same Key = " + model.id);
			}
		}
		if( m_loadFinishedCallBack != null )
		{
			// Runs only after every row has been read, so the callback sees the complete table; a
			// null callback is skipped.
			m_loadFinishedCallBack.Invoke(GetFileName());
		}
	}
	[System.Serializable]
 	public class Model
 	{
		public int id;
		public int minRank;
		public int maxRank;
		public List<string> rewards;

 		/// <summary>
 		/// MemberwiseClone is shallow, so the copy shares the same rewards list, and adding to it
 		/// changes the table's row too.
 		/// </summary>
 		public virtual Model Clone()
 		{
			Model model = this.MemberwiseClone() as Model;
			return model;
 		}
	}
}
