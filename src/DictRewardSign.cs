/// <summary>
/// 自动生成类，请勿修改
/// </summary>
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Holds the sign-in reward table keyed by int id, plus a grouping by month that is built on first
/// use.
/// </summary>
public class DictRewardSign
{
	/// <summary>
	/// Maps each month to its rewards. It is null until GetModels or InitDictIndexCaches runs, and
	/// it is then built once from Dict.
	/// </summary>
	public Dictionary<int, List<Model>> dictIndexCaches;

	/// <summary>
	/// 数据集 
	/// </summary>
	[Serializable]
	public class Model  {
	
		public int id;//id
		
		public int month;//月份
		
		public int day;//签到天数
		
		public string class_id;//1 道具 2 激活码 3 物品
		
		public string prop_id;//class_id对应的id，如 class_id为1，那么prop_id就对应 道具 
		
		public string obj_id;//具体东西的ID， 如 有乌檀木， obj_id为检查木的id
		
		public int obj_num;//数量

	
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
	//根据Month进行分组的List集合
	public List<Model> defaultVal = new List<Model>();
	
	
	/// <summary>
	/// For example, asking for month 13 when no row has month 13 returns defaultVal rather than
	/// throwing.
	/// </summary>
	public List<Model> GetModels(int indexID){
		if (this.dictIndexCaches == null) {
			InitDictIndexCaches();
		}
		if (this.dictIndexCaches.ContainsKey(indexID)) {
			return this.dictIndexCaches[indexID];
		}
		return defaultVal;
	}
	/// <summary>
	/// Groups by month only. Unlike the quest and refresh-cost tables, the groups are not sorted,
	/// so within a month the order follows the enumeration of Dict, not day.
	/// </summary>
	public void InitDictIndexCaches(){
		this.dictIndexCaches = new Dictionary<int, List<Model> > ();
		foreach (KeyValuePair<int, Model> kv in this.Dict) {
			if (!this.dictIndexCaches.ContainsKey (kv.Value.month)) {
				this.dictIndexCaches.Add (kv.Value.month, new List<Model> ());
			}
			this.dictIndexCaches [kv.Value.month].Add (kv.Value);
		}
	}
	// 根据  id 获取 Mode符
	public Model GetModel(int id)
	{
		// Before DoParse has run, this logs and returns null, and an unknown id does the same.
		if (m_dict == null) {
			Debug.LogError("DictRewardSign m_dict Is Null");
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
	/// Appends "/" only when it is missing, then the file name, so "data/dict" becomes
	/// "data/dict/dict_reward_sign.txt".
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
		return "dict_reward_sign.txt";
	}
	
	private void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<int, Model>();
		m_list = new List<Model>();
		while (true)
		{
			// Reading stops at the first row that ReadRow returns as null or empty.
			var words = fileReader.ReadRow();
			if (words == null || words.Length == 0)
			{
				break;
			}
			var model = new Model();
// id, month, day and obj_num are parsed as ints, while class_id, prop_id and obj_id are kept as
// strings, each looked up by its column name.
model.id = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["id"]]);
model.month = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["month"]]);
model.day = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["day"]]);
model.class_id = DictTypeConvert.ParseString(words[fileReader.typeName2Index["class_id"]]);
model.prop_id = DictTypeConvert.ParseString(words[fileReader.typeName2Index["prop_id"]]);
model.obj_id = DictTypeConvert.ParseString(words[fileReader.typeName2Index["obj_id"]]);
model.obj_num = DictTypeConvert.ParseInt(words[fileReader.typeName2Index["obj_num"]]);

			// A repeated id keeps the first row and logs the later one, which then appears in
			// neither m_dict nor m_list.
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				Debug.LogError("DictRewardSign Parse:Same Key = "+model.id);
			}
		}
		// The file name is passed so that one callback can tell which table finished. A null
		// callback is allowed.
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}
}
