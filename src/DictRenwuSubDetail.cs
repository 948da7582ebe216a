/// <summary>
/// 自动生成类，请勿修改
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
public class DictRenwuSubDetail
{
	/// <summary>
	/// Maps each sub_id to its rows, sorted by ascending order. It stays null until the first
	/// GetModels call or an explicit InitDictIndexCaches, and after that it is built only once,
	/// from whatever Dict held at that moment.
	/// </summary>
	public Dictionary<string, List<Model>> dictIndexCaches;

	/// <summary>
	/// 数据集 
	/// </summary>
	[Serializable]
	public class Model  {
	
		public string id;//编号
		
		public string name;//名称
		
		public string sub_id;//副本id
		
		public int order;//排序
		
		public string content;//介绍

	
		// 克隆
		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	
	}
	// 字典 
	private Dictionary<string, Model> m_dict;
	public Dictionary<string, Model> Dict
	{
		get {
			return m_dict;
		}
	}
	// 字段列表 
	private List<Model> m_list;
	public List<Model> getList()
	{
		return m_list;
	}
	/// <summary>
	/// An unknown sub_id has no fallback list here, unlike the other grouped tables: the dictionary
	/// indexer throws KeyNotFoundException.
	/// </summary>
	public List<Model> GetModels(string indexID){
		if (this.dictIndexCaches == null) {
			InitDictIndexCaches();
		}
		return this.dictIndexCaches[indexID];
	}
	/// <summary>
	/// DoParse must have filled Dict first. Every row is grouped by sub_id, then each group is
	/// sorted by order, so rows with order 3, 1, 2 come back as 1, 2, 3. List.Sort is unstable, so
	/// rows that share an order value may appear in any relative order.
	/// </summary>
	public void InitDictIndexCaches(){
		this.dictIndexCaches = new Dictionary<string, List<Model> > ();
		foreach (KeyValuePair<string, Model> kv in this.Dict) {
			if (!this.dictIndexCaches.ContainsKey (kv.Value.sub_id)) {
				this.dictIndexCaches.Add (kv.Value.sub_id, new List<Model> ());
			}
			this.dictIndexCaches [kv.Value.sub_id].Add (kv.Value);
		}
		foreach (KeyValuePair<string, List<Model>> kv in this.dictIndexCaches) {
			kv.Value.Sort (delegate(Model x, Model y) {
				return x.order.CompareTo(y.order);
			});
		}
	}
	// 根据  id 获取 Mode符
	public Model GetModel(string id)
	{
		// m_dict stays null until DoParse runs, so a lookup before loading logs and returns null
		// instead of throwing.
		if (m_dict == null) {
			Debug.LogError("DictRenwuSubDetail m_dict Is Null");
			return null;
		}
		if(m_dict.ContainsKey(id)){
			return m_dict[id];
		}
		Debug.LogError("error id:"+id);
		return null;
	}
	
	private DictString_LoadFinishedCallBack m_loadFinishedCallBack;
	/// <summary>
	/// Builds the file path and hands DoParse to the reader, which calls it with the rows. For
	/// example, "data/dict" becomes "data/dict/dict_renwu_sub_detail.txt", and a path that already
	/// ends in "/" gets no second slash.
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
		return "dict_renwu_sub_detail.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		// New collections are made on each parse, so parsing again replaces the earlier rows
		// rather than merging with them.
		m_dict = new Dictionary<string, Model>();
		m_list = new List<Model>();
		while (true)
		{
			var words = fileReader.ReadRow();
			if (words == null || words.Length == 0)
			{
				break;
			}
			var model = new Model();
// Columns are found by their header name, so their order in the file does not matter.
model.id = DictTypeConvert.ParseString(words[fileReader.typeName2Index["id"]]);
model.name = DictTypeConvert.ParseString(words[fileReader.typeName2Index["name"]]);
model.sub_id = DictTypeConvert.ParseString(words[fileReader.typeName2Index["sub_id"]]);
model.order = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["order"]]);
model.content = DictTypeConvert.ParseString(words[fileReader.typeName2Index["content"]]);

			// The first row with a given id wins. If two rows both have id "5", the second is
			// logged and left out of both m_dict and m_list, so the list always matches the
			// dictionary.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictRenwuSubDetail Parse:Same Key = "+model.id);
			}
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
