/*
 * VIP levels keyed by level (from 0): upexp is the VIP points that level needs to rise, the other
 * fields are what the level allows per day.
 */
using System.Collections.Generic;

public class DictRechargeVip
{
	/// <summary>
	/// Keyed by VIP level. It is null before parsing and replaced on every parse.
	/// </summary>
	Dictionary<int, Model> m_dict;
	List<Model> m_list;
	DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public Dictionary<int, Model> Dict
	{
		get
		{
			return m_dict;
		}
	}

	public List<Model> getList()
	{
		return m_list;
	}

	/// <summary>
	/// Logs and returns null before loading and for an unknown id.
	/// </summary>
	public Model GetModel(int id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictRechargeVip m_dict Is Null");
			return null;
		}
		Model model;
		// A level past the last row logs and returns null. Looking up level + 1 from the top level
		// therefore gives null.
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictRechargeVip error id:" + id);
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
		return "dict_recharge_vip.txt";
	}

	/// <summary>
	/// Each parse starts new collections, so a reload does not mix rows from two files.
	/// </summary>
	void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
			if (fields == null || fields.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["id"]]);
			// upexp is parsed as int, like all the count columns after it.
			model.upexp = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["upexp"]]);
			model.buy_menpai_boss_count = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["buy_menpai_boss_count"]]);
			model.buy_pvp_battle_count = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["buy_pvp_battle_count"]]);
			model.buy_world_boss_count = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["buy_world_boss_count"]]);
			model.reset_normal_boss_copy = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["reset_normal_boss_copy"]]);
			model.reset_pata_diff_copy = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["reset_pata_diff_copy"]]);
			model.reset_shilian_count = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["reset_shilian_count"]]);
			model.reset_tainji_boss_count = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["reset_tainji_boss_count"]]);
			model.reset_tianyuan_boss_copy = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["reset_tianyuan_boss_copy"]]);
			// Parsed as a double and then narrowed to float, which keeps about seven significant
			// digits. For example, 1.5 stays 1.5, while 0.1 becomes the nearest float value.
			model.acce_battle_max = (float)DictTypeConvert.ParseDouble(fields[fileReader.typeName2Index["acce_battle_max"]]);
			// The first row with a given level wins. A later row with the same level is logged and
			// left out of both collections.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictRechargeVip Parse:Same Key = " + model.id);
			}
		}
		// The callback fires once after the last row, with this table's file name.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public int id;
		public int upexp;
		public int buy_menpai_boss_count;
		public int buy_pvp_battle_count;
		public int buy_world_boss_count;
		public int reset_normal_boss_copy;
		public int reset_pata_diff_copy;
		public int reset_shilian_count;
		public int reset_tainji_boss_count;
		public int reset_tianyuan_boss_copy;
		public float acce_battle_max;

		/// <summary>
		/// All fields are value types, so the clone is fully independent of the table row.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
