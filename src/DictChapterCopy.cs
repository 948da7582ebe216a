/*
 * The copy (stage) table keyed by string id. Each copy belongs to a chapter and has its place in
 * it in order (1, 2, ...; the boss copy of a normal chapter is 100), so GetModels lists a chapter's
 * copies by order and list[order] is the copy after the one with that order. GetCopyUpdateData
 * works out what finishing a copy gives: exp for the player and the heroes, the fixed rewards and
 * the drops rolled from the drop table.
 */
using System.Collections.Generic;
using System.Linq;

public class DictChapterCopy
{
	Dictionary<string, Model> m_dict;
	List<Model> m_list;
	Dictionary<string, List<Model>> m_chapter_idIndex;
	DictString_LoadFinishedCallBack m_loadFinishedCallBack;

	public Dictionary<string, Model> Dict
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
	public Model GetModel(string id)
	{
		if (m_dict == null)
		{
			UnityEngine.Debug.LogError("DictChapterCopy m_dict Is Null");
			return null;
		}
		Model model;
		if (m_dict.TryGetValue(id, out model))
		{
			return model;
		}
		UnityEngine.Debug.LogError("DictChapterCopy error id:" + id);
		return null;
	}

	/// <summary>
	/// The copies of a chapter by order; an unknown chapter gives an empty list.
	/// </summary>
	public List<Model> GetModels(string chapter_id)
	{
		List<Model> list;
		if (m_chapter_idIndex != null && m_chapter_idIndex.TryGetValue(chapter_id, out list))
		{
			return list;
		}
		return new List<Model>();
	}

	/// <summary>
	/// What one win of copy id gives: exp to the player and to each hero in heroIds (empty slots
	/// skipped), the rewards, and the equipment and goods rolled from the drop groups guaji_rewards
	/// and the copy's own id. First-clear rewards are left to the caller.
	/// </summary>
	public Grow.UpdateData GetCopyUpdateData(string id, List<string> heroIds)
	{
		Grow.UpdateData updateData = new Grow.UpdateData();
		Model model = GetModel(id);
		if (model == null)
		{
			return updateData;
		}
		updateData.AddPlayerExp(model.exp);
		foreach (string heroId in heroIds)
		{
			if (!string.IsNullOrEmpty(heroId))
			{
				updateData.AddHeroExp(heroId, model.exp);
			}
		}
		updateData.AddDrops(CommonDataUtil.ConvertRewardsToDropData(model.rewards));
		AddCopyDrop(updateData, model.guaji_rewards);
		AddCopyDrop(updateData, model.id);
		return updateData;
	}

	/// <summary>
	/// What battleCount idle battles in chapter chapterId give: the battles go round the chapter's
	/// copies in order, leaving out the boss copy (order 100), each as one win.
	/// </summary>
	public Grow.UpdateData GetCopyUpdateData(string chapterId, List<string> heroIds, int battleCount)
	{
		Grow.UpdateData updateData = new Grow.UpdateData();
		List<Model> copys = GetModels(chapterId).Where(m => m.order != 100).ToList();
		if (copys.Count == 0)
		{
			return updateData;
		}
		for (int i = 0; i < battleCount; i++)
		{
			updateData.Add(GetCopyUpdateData(copys[i % copys.Count].id, heroIds));
		}
		return updateData;
	}

	void AddCopyDrop(Grow.UpdateData updateData, string dropGroupId)
	{
		if (string.IsNullOrEmpty(dropGroupId))
		{
			return;
		}
		List<string> equips = new List<string>();
		List<string> goods = new List<string>();
		List<int> goodNums = new List<int>();
		Grow.GrowFun.Ins.GetCopyDrop(dropGroupId, ref equips, ref goods, ref goodNums);
		updateData.AddEquips(equips);
		for (int i = 0; i < goods.Count; i++)
		{
			updateData.AddGood(goods[i], goodNums[i]);
		}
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
		return "dict_chapter_copy.txt";
	}

	void DoParse(DictFileReader fileReader)
	{
		m_dict = new Dictionary<string, Model>();
		m_list = new List<Model>();
		while (true)
		{
			string[] fields = fileReader.ReadRow();
			if (fields == null || fields.Length == 0)
			{
				break;
			}
			Model model = new Model();
			model.id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["id"]]);
			model.name = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["name"]]);
			model.chapter_id = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["chapter_id"]]);
			model.order = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["order"]]);
			model.enemy_id = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["enemy_id"]]);
			model.cost_ruby = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["cost_ruby"]]);
			model.exp = DictTypeConvert.ParseInt(fields[fileReader.typeName2Index["exp"]]);
			model.drop = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["drop"]]);
			model.rewards = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["rewards"]]);
			model.first_rewards = DictTypeConvert.ParseArrayString(fields[fileReader.typeName2Index["first_rewards"]]);
			model.guaji_rewards = DictTypeConvert.ParseString(fields[fileReader.typeName2Index["guaji_rewards"]]);
			if (!m_dict.ContainsKey(model.id))
			{
				m_dict.Add(model.id, model);
				m_list.Add(model);
			}
			else
			{
				UnityEngine.Debug.LogError("DictChapterCopy Parse:Same Key = " + model.id);
			}
		}
		m_chapter_idIndex = new Dictionary<string, List<Model>>();
		foreach (Model item in m_list.OrderBy(m => m.order))
		{
			List<Model> group;
			if (!m_chapter_idIndex.TryGetValue(item.chapter_id, out group))
			{
				group = new List<Model>();
				m_chapter_idIndex.Add(item.chapter_id, group);
			}
			group.Add(item);
		}
		if (m_loadFinishedCallBack != null)
		{
			m_loadFinishedCallBack(GetFileName());
		}
	}

	[System.Serializable]
	public class Model
	{
		public string id;
		public string name;
		public string chapter_id;
		public int order;
		public List<string> enemy_id;
		public int cost_ruby;
		public int exp;
		public string drop;
		public List<string> rewards;
		public List<string> first_rewards;
		public string guaji_rewards; // drop group shared by the copies of a chapter

		public virtual Model Clone()
		{
			return MemberwiseClone() as Model;
		}
	}
}
