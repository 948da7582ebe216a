/*
 * Turns reward ids and drop records into display text or update data, checks task conditions and
 * posts log text through the notification centre. A drop's class id picks the dictionary table its
 * name comes from. DropToName colours that name by quality, GetDropToString makes it a gain line,
 * and the list helpers append one such line per drop to a shared StringBuilder. Reward ids map
 * through the reward table to Drop records, which feed both Grow.UpdateData and a stage's
 * possible-drop list.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 公用数据工具
/// </summary>
public class CommonDataUtil
{
	/// <summary>
	/// 获取掉落的详细描述的内容
	/// </summary>
	public static string DropToDictName (string classId, string propId, string objId)
	{
		// Class ids other than player, hero, equip and good fall through every branch, so the
		// result stays an empty string.
		string str = string.Empty;
		// Player drops are looked up by propId, while the other three classes use objId, so
		// callers must fill the id that their class expects.
		if (classId == "player") {
			DictPlayerProp.Model model = DictDataManager.Instance.dictPlayerProp.GetModel (propId);
			str = model.propName;
		} else if (classId == "hero") {
			DictHeroHero.Model model = DictDataManager.Instance.dictHeroHero.GetModel (objId);
			str = model.name;
		} else if (classId == "equip") {
			DictEquipEquip.Model model = DictDataManager.Instance.dictEquipEquip.GetModel (objId);
			str = model.name;
		} else if (classId == "good") {
			DictGood.Model model = DictDataManager.Instance.dictGood.GetModel (objId);
			str = model.good_name;
		} else {
		}
		return str;
	}

	public static string DropToName (string classId, string propId, string objId)
	{
		string str = string.Empty;
		if (classId == "player") {
			DictPlayerProp.Model model = DictDataManager.Instance.dictPlayerProp.GetModel (propId);
			// This uses the same lookups as DropToDictName, but wraps each name in the quality
			// colour of its table row.
			str = RichTextUtil.AddColor (model.propName, model.qulity);
		} else if (classId == "hero") {
			DictHeroHero.Model model = DictDataManager.Instance.dictHeroHero.GetModel (objId);
			str = RichTextUtil.AddColor (model.name, model.qulity);
		} else if (classId == "equip") {
			DictEquipEquip.Model model = DictDataManager.Instance.dictEquipEquip.GetModel (objId);
			str = RichTextUtil.AddColor (model.name, model.qulity);
		} else if (classId == "good") {
			DictGood.Model model = DictDataManager.Instance.dictGood.GetModel (objId);
			str = RichTextUtil.AddColor (model.good_name, model.qulity);
		} else {
		}
		return str;
	}
	
	public static string GetDropToString (string classId, string propId, string objId, long num)
	{	
		// For a count of 3 the text is 获得 and a space, then the coloured name, then X3, with no
		// space before the count.
		return "获得 " + DropToName (classId, propId, objId) + "X" + num;
	}
	
	public static string GetDropToString (Drop drop)
	{	
		return GetDropToString (drop.className, drop.propName, drop.objName, drop.objNum);
	}
	
	public static string GetDropsToStrings (List<Drop> drops)
	{	
		var sb = new StringBuilder ();
		GetDropsToSB (drops, ref sb);
		return sb.ToString ();
		
	}
	
	/// <summary>
	/// It appends to the caller's builder instead of creating one, so several drop lists can share
	/// one text; a null list throws when enumerated.
	/// </summary>
	public static void GetDropsToSB(List<Drop> drops,ref StringBuilder sb )
	{
		foreach (var d in drops) {
			sb.AppendLine (GetDropToString (d));
		}
	}
	
	public static void PushDongFuLog(string s)
	{
		// The string is copied into a new builder because the notification carries a
		// StringBuilder; the overload below posts the caller's own builder.
		var sb = new StringBuilder (s);
		NotificationCenter.Default.PostNotification (1000, sb);
	}
    
	public static void PushDongFuLog(StringBuilder sb)
	{
		NotificationCenter.Default.PostNotification (1000, sb);
	}
	
	public static void PushMenPaiShiwuLog(string str)
	{
		var sb = new StringBuilder (str);
		NotificationCenter.Default.PostNotification (1001, sb);
	}
	
	public static void PushMenPaiShiwuLog(StringBuilder sb)
	{
		NotificationCenter.Default.PostNotification (1001, sb);
	}
	
	public static StringBuilder NormalAttributeToSB(NormalAttributeData atr)
	{
		var sb = new StringBuilder ();
		// Reflection reads every public field of the runtime type, so new fields show up in the
		// text without changes here.
		Type infoType = atr.GetType();
		FieldInfo[] infos = infoType.GetFields();
		foreach (var i in infos) {
			object val = i.GetValue(atr);
			// Only double fields are shown, and a value of exactly zero produces no line.
			if(val is double){
				double d = (double)val;
				if (d > 0) {
					sb.AppendLine (RichTextUtil.AddColor ("增加" + LanguageUtil.Get (i.Name) + ":" + d.ToString ("F02"), Color.green));
				} else if (d < 0) {
					// The sign stays in the number, so -1.5 prints as 降低, the localised field
					// name, then :-1.50 in red, while 1.5 prints :1.50 in green.
					sb.AppendLine (RichTextUtil.AddColor ("降低" + LanguageUtil.Get (i.Name) + ":" + d.ToString ("F02"), Color.red));
				}
			}else{}

			
		}
		return sb;
	}
	
	public static Grow.UpdateData ConvertRewardsToUpdateData (List<string> rewards)
	{
		var drops = ConvertRewardsToDropData(rewards);
		var updateData = new Grow.UpdateData ();
		updateData.AddDrops(drops);
		return updateData;
	}

	
	public static List<Drop> ConvertRewardsToDropData(List<string> rewards)
	{	
		List<Drop> drops = new List<Drop> ();
		// Each reward id becomes one Drop in input order, and a repeated id gives a repeated drop.
		foreach (string goodRewardId in rewards) {
			var m = DictDataManager.Instance.dictReward.GetModel (goodRewardId);
			Drop d = new Drop ();
			d.className = m.class_id;
			d.propName = m.prop_id;
			d.objName = m.obj_id;
			d.objNum = m.obj_num;
			drops.Add (d);
		}
		return drops;
	}
	
	public static List<Drop> GetMayBeDrops (DictChapterCopy.Model copyModel)
	{	
		var modelsList = new List<DictChapterCopyDrop.Model> ();
		// Rows come from two keys, the stage's guaji_rewards value and its own id, and a lookup
		// that returns null is skipped.
		var ms1 = DictDataManager.Instance.dictChapterCopyDrop.GetModels (copyModel.guaji_rewards);
		if(ms1 != null){
			modelsList.AddRange(ms1);
		}
		var ms2 = DictDataManager.Instance.dictChapterCopyDrop.GetModels (copyModel.id);
		if(ms2 != null)
		{
			modelsList.AddRange(ms2);
		}

		var res = new List<Drop> ();
		foreach (var model in modelsList){
			// Each listed equip or good id becomes one drop with count 1 and no prop id;
			// duplicates across rows are kept, and fixed rewards come last.
			foreach (var eid in model.equip_id) {
				Drop d = new Drop ();
				d.className = "equip";
				d.propName = string.Empty;
				d.objName = eid;
				d.objNum = 1;
				res.Add (d);
			}
			foreach (var eid in model.good_id) {
				Drop d = new Drop ();
				d.className = "good";
				d.propName = string.Empty;
				d.objName = eid;
				d.objNum = 1;
				res.Add (d);
			}
		}
		res.AddRange (ConvertRewardsToDropData (copyModel.rewards));
		return res;
	}
	
	public static bool CheckTaskCondition (List<string> taskIds)
	{
		// The loop stops at the first failing condition, and an empty list yields true.
		foreach (var taskId in taskIds) {
			var condition = Grow.BaseCheckCondition.GetConditonObject (taskId);
			bool bIs = condition.CheckCondition ();
			if (!bIs) {
				return false;
			}
		}
		return true;
	}
}
