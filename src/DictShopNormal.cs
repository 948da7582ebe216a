/*
 * The shop goods table keyed by int id: what each shop (shop_type, see DictShopType) may offer,
 * with its price (cost in the player prop huobi).
 */
using System.Collections.Generic;

public class DictShopNormal
{
	Dictionary<int, Model> m_dict;
	List<Model> m_list;
	/// <summary>
	/// Goods grouped by shop_type in file order, built from m_list after reading, so rows dropped
	/// as duplicate ids are left out.
	/// </summary>
	Dictionary<int, List<Model>> m_shop_typeIndex;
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
			UnityEngine.Debug.LogError("DictShopNormal m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictShopNormal error id:" + id);
		return null;
	}

	/// <summary>
	/// The goods of shop shop_type in file order; an unknown shop gives an empty list.
	/// </summary>
	public List<Model> GetModels(int shop_type)
	{
		List<Model> list;
		if (m_shop_typeIndex != null && m_shop_typeIndex.TryGetValue(shop_type, out list))
		{
			// The stored list is returned, not a copy, so any change the caller makes stays in the
			// table.
			return list;
		}
		// This also covers a call before loading, when the index is still null; each call makes a
		// new list.
		return new List<Model>();
	}

	public void Load(string path, DictString_LoadFinishedCallBack callBack)
	{
		// Kept in a field so that DoParse, which the reader calls later, can report the end of
		// loading.
		m_loadFinishedCallBack = callBack;
		if (!path.EndsWith("/"))
		{
			path += "/";
		}
		path += GetFileName();
		// The reader gets DoParse as its callback; the dictionary, list and index are only filled
		// once it runs.
		DictFileReader fileReader = new DictFileReader(path, DoParse);
	}

	public string GetFileName()
	{
		return "dict_shop_normal.txt";
	}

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
			// id, shop_type and num go through ParseInt, so a blank cell reads as 0; two rows with
			// blank ids both get id 0, and the second is logged as a duplicate.
			model.id = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["id"]]);
			model.shop_type = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["shop_type"]]);
			model.class_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["class_id"]]);
			model.prop_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["prop_id"]]);
			model.obj_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["obj_id"]]);
			model.num = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["num"]]);
			model.huobi = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["huobi"]]);
			// Text that is not a whole number makes long.Parse throw, which stops DoParse before
			// the shop index is built and before the callback runs.
			model.cost = DictTypeConvert.ParseLong(fields[fileReader.typeName2Index["cost"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictShopNormal Parse:Same Key = " + model.id);
			}
		}
		m_shop_typeIndex = new Dictionary<int, List<Model>>();
		foreach (Model item in m_list)
		{
			List<Model> group;
			if (!m_shop_typeIndex.TryGetValue(item.shop_type, out group))
			{
				group = new List<Model>();
				m_shop_typeIndex.Add(item.shop_type, group);
			}
			group.Add(item);
		}
		if (m_loadFinishedCallBack != null)
		{
			// The callback receives the bare file name, not the full path.
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public int id;
		public int shop_type;
		public string class_id;
		public string prop_id;
		public string obj_id;
		public int num;
		public string huobi;
		public long cost;

		/// <summary>
		/// A shallow copy, but every field is an int, long or string, so the copy can be changed
		/// without touching the table row.
		/// </summary>
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
