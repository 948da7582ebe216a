/// <summary>
/// 自动生成类，请勿修改
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the shop refresh cost table keyed by id, with a grouping by shopType that is built on
/// first use.
/// </summary>
public class DictShopTypeFreshCost
{
	/// <summary>
	/// Maps each shopType to its cost rows sorted by num. It is null until the first GetModels or
	/// InitDictIndexCaches call, and it is then built once from Dict.
	/// </summary>
	public Dictionary<int, List<Model>> dictIndexCaches;

	/// <summary>
	/// 数据集 
	/// </summary>
	[Serializable]
	public class Model  {
	
		public int id;
		
		public int shopType;//shop的类型，即对应DictShopType的classId
		
		public int num;//第num次，看Id后面的数字，如id=3，那么就是第三次刷新
		
		public int cost;//价格
		
		public string huobi;//货币类型

	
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
	public List<Model> getList()
	{
		return m_list;
	}
	//根据shopType进行分组的List集合
	public List<Model> defaultVal = new List<Model>();
	
	
	/// <summary>
	/// For example, a shopType with no rows returns defaultVal, while one with rows returns its
	/// sorted list.
	/// </summary>
	public List<Model> GetModels(int shopType){
		if (this.dictIndexCaches == null) {
			InitDictIndexCaches();
		}
		if (this.dictIndexCaches.ContainsKey(shopType)) {
			return this.dictIndexCaches[shopType];
		}
		return defaultVal;
	}
	/// <summary>
	/// Groups the rows by shopType, then sorts each group ascending by num, so rows with num 3, 1,
	/// 2 come back as 1, 2, 3. If the nums start at 1 with no gaps, index k then holds the cost of
	/// refresh k+1.
	/// </summary>
	public void InitDictIndexCaches(){
		this.dictIndexCaches = new Dictionary<int, List<Model> > ();
		foreach (KeyValuePair<int, Model> kv in this.Dict) {
			if (!this.dictIndexCaches.ContainsKey (kv.Value.shopType)) {
				this.dictIndexCaches.Add (kv.Value.shopType, new List<Model> ());
			}
			this.dictIndexCaches [kv.Value.shopType].Add (kv.Value);
		}
		foreach (KeyValuePair<int, List<Model>> kv in this.dictIndexCaches) {
			kv.Value.Sort (delegate(Model x, Model y) {
				return x.num.CompareTo(y.num);
			});
		}
	}
	// 根据  id 获取 Mode符
	public Model GetModel(int id)
	{
		// Before DoParse has run this logs and returns null, and an unknown id does the same.
		if (m_dict == null) {
			Debug.LogError("DictShopTypeFreshCost m_dict Is Null");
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
	/// Appends "/" only when it is missing, so "data/dict" becomes
	/// "data/dict/dict_shop_type_fresh_cost.txt".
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
		return "dict_shop_type_fresh_cost.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while (true)
		{
			// Parsing ends at the first null or empty row.
			var words = fileReader.ReadRow();
			if (words == null || words.Length == 0)
			{
				break;
			}
			var model = new Model();
// Columns are found by header name. id, shopType, num and cost become ints, and huobi stays a
// string.
model.id = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["id"]]);
model.shopType = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["shopType"]]);
model.num = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["num"]]);
model.cost = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["cost"]]);
model.huobi = DictTypeConvert.ParseString(words[fileReader.typeName2Index["huobi"]]);

			// The first row with a given id is kept. A later duplicate is logged and skipped, so
			// it reaches neither the list nor the groups.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictShopTypeFreshCost Parse:Same Key = "+model.id);
			}
		}
		// Hands the file name to the callback so the caller knows which table is ready. A null
		// callback is skipped.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
