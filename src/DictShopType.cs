/// <summary>
/// 自动生成类，请勿修改
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the shop type table keyed by classId. It has no grouping cache, only the dictionary, the
/// list and a filtered view.
/// </summary>
public class DictShopType
{

	/// <summary>
	/// 数据集 
	/// </summary>
	[Serializable]
	public class Model  {
	
		public int classId;//national_shop.classid
		
		public string heroId;//传说中的“三月”... 
		
		public string name;//商店名字
		
		public string huobi;//类别
		
		public string icon;//图片
		
		public int autoFreshTime;//自动刷新时间
		
		public int default_show;//保底，1 有效

	
		// 克隆
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	
	}
	// 字典 
	private Dictionary<int, Model> m_dict;
	public Dictionary<int, Model> Dict
	{
		get {
			return m_dict;
		}
	}
	// 字段列表 
	private List<Model> m_list;
	// 保底功能，返回保底的项
	public List<Model> getDefaultShowList()
	{
		// Builds a new list on every call, so changing the result does not affect m_list. Any
		// non-zero default_show selects a row, so values 1 and 2 both count and 0 does not. The
		// order follows m_list, and getList returns null before DoParse has run.
		List<Model> res = new List<Model> ();
		foreach(var i in getList()){
			if(i.default_show != 0){
				res.Add(i);
			}
		}
		return res;
	}
	public List<Model> getList()
	{
		return m_list;
	}
	// 根据  classId 获取 Mode符
	public Model GetModel(int classId)
	{
		// Before parsing this logs and returns null, and an unknown classId does the same.
		if (m_dict == null) {
			Debug.LogError("DictShopType m_dict Is Null");
			return null;
		}
		if(m_dict.ContainsKey(classId)){
			return m_dict[classId];
		}
		Debug.LogError("error id:"+classId);
		return null;
	}
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	/// <summary>
	/// For example, "data/dict/" becomes "data/dict/dict_shop_type.txt" with no extra slash added.
	/// </summary>
	public void Load(string path,DictString_LoadFinishedCallBack callBack)
	{
		m_loadFinishedCallBack = callBack;
		string p = path;
		if (!p.EndsWith("/"))
		{
			p += "/";
		}
		p += GetFileName();
		DictFileReader fileReader = new DictFileReader(p, DoParse);
	}
	
	public string GetFileName()
	{
		return "dict_shop_type.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while (true)
		{
			var words = fileReader.ReadRow();
			if (words == null || words.Length == 0)
			{
				break;
			}
			var model = new Model();
// Rows are keyed by classId here, not by an id column, and every field is read by its column name.
model.classId = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["classId"]]);
model.heroId = DictTypeConvert.ParseString(words[fileReader.typeName2Index["heroId"]]);
model.name = DictTypeConvert.ParseString(words[fileReader.typeName2Index["name"]]);
model.huobi = DictTypeConvert.ParseString(words[fileReader.typeName2Index["huobi"]]);
model.icon = DictTypeConvert.ParseString(words[fileReader.typeName2Index["icon"]]);
model.autoFreshTime = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["autoFreshTime"]]);
model.default_show = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["default_show"]]);

			// If two rows share a classId, only the first is kept and the second is logged, so
			// getList and getDefaultShowList never hold duplicates.
			if (!m_dict.ContainsKey(model.classId))
			{
				m_dict.Add(model.classId, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictShopType Parse:Same Key = "+model.classId);
			}
		}
		// Reports the finished file name to the loader's callback, if one was given.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
