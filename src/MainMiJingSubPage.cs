/*
 * Runs the battle sub-page for instanced copies. It adds buttons to list the queued requests and
 * to cycle the battle speed. After a copy ends with nothing left in the queue, it shows a result
 * panel with merged drops and a follow-up button chosen from the chapter type and the outcome.
 * Escaping is refused for pvp and menpai_boss.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using MILAREL.UI;
using Battle.Logic;
using UnityEngine.UI;
using Grow;
using System;

public class MainMiJingSubPage : MainBattleSubPage {

	public GameObject battleListBtn;
	public GameObject accBattleBtn;

	public GameObject resultObject;
	public RewardSubComponent rewardSubComponent;
	public Text rewardSubComponentNone;
	public GameObject onGoonBtn;
	public Text resultBtnText;
	public Text resultDescText;

	protected override void DoLoad ()
	{
		base.DoLoad ();
		// An empty queue description is replaced with a placeholder before the box opens.
		UGUIEventListener.Get (battleListBtn).onClick = (go) => {
			string requestCopyInfo = viewManager.GetRequestCopyInfo();
			if(string.IsNullOrEmpty(requestCopyInfo)) requestCopyInfo = "无";
			UIBoxManager.Instance.CreatOneButtonBox("挑战队列",requestCopyInfo,null);
		};


		// Raises the speed by 1 and wraps to 1 once it would pass the VIP acce_battle_max. For
		// example, with a max of 3, the speed goes 1, 2, 3, then back to 1.
		UGUIEventListener.Get (accBattleBtn).onClick = (go) => {
			float scale = viewManager.GetTimeScale ();
			scale += 1;
			scale = scale > Grow.GrowFun.Ins.growFullPlayer.growSimplePlayer.currentVipModel.acce_battle_max ? 1 : scale;
			viewManager.SetTimeScale (scale);
		};




		resultObject.SetActive (false);
	}
	/// <summary>
	/// After the base handling, forwards the same log builder as a DebugSkillInfo notification.
	/// </summary>
	public override void PostLog(StringBuilder sb) {
		base.PostLog (sb);
		NotificationCenter.Default.PostNotification(GameNotificationType.DebugSkillInfo, sb);
	}


	void Update () {

	}





	/// <summary>
	/// Closes every page except the bottom one, then returns to this sub-page through MainPage.
	/// </summary>
	public override void ShowBattlePage ()
	{
		UIPageManager.Instance.ClosePagesRetainBottom ();
		UIPageManager.Instance.GetPage<MainPage> ().ShowMiJingSub (null);
	}

	/// <summary>
	/// Hides any earlier result so it doesn't linger over the new battle.
	/// </summary>
	public override void BeginBattleCopy ()
	{
		base.BeginBattleCopy ();
		resultObject.SetActive (false);
	}

	/// <summary>
	/// The panel appears only for the last copy; while requests remain queued, only the base
	/// handling runs.
	/// </summary>
	public override void BeginCopyResult (List<Drop> drops)
	{
		base.BeginCopyResult (drops);
		if (viewManager.GetRequestCopyCount ()>0) {
			return;
		}
		resultObject.SetActive (true);
		rewardSubComponent.gameObject.SetActive(true);

		// Merges drops whose key matches: className, a separator, then propName and objName joined
		// together. Two drops with the same key and counts 3 and 2 become one drop of 5.
		Dictionary<string,Drop> m = new Dictionary<string, Drop> ();
		foreach (var item in drops) {
			string key = item.className+"|"+item.propName + item.objName;
			if(!m.ContainsKey(key)){
				m[key] = new Drop();
				m[key].className = item.className;
				m[key].propName = item.propName;
				m[key].objName = item.objName;
				m[key].objNum = 0;
			}

			m[key].objNum += item.objNum;
		}

		List<Drop> newDrops = new List<Drop> ();
		newDrops.AddRange (m.Values);

		// With no drops at all, the reward list is cleared and the "none" text is shown instead.
		if (newDrops.Count > 0) {
			rewardSubComponent.ShowRewards(newDrops);
			rewardSubComponentNone.gameObject.SetActive(false);
		} else {
			rewardSubComponent.ClearRewards();
			rewardSubComponentNone.gameObject.SetActive(true);
		}

		// Default no-op, so for chapter types with no follow-up the button only closes the panel.
		Action<GameObject> onCall = (obj)=>{};

		RequestCopy currentCopyData = viewManager.controller.currentCopyData;
		BattleLogicExport battleLogicExport = viewManager.controller.currentExport;

		// On a win, shilian and girl_collection continue only if a next copy exists.
		// hero_collection and tianyuan replay, pvp, tianji_boss and menpai_boss open their pages,
		// and the other types just end.
		if (battleLogicExport.isWin) {//胜利
			resultDescText.text = "战斗胜利-" + currentCopyData.modelData.name;
			switch (currentCopyData.dictChapterTypeEnum) {
			case DictChapterTypeEnum.shilian:
				if(currentCopyData.nextCopyModelData != null){
					onCall = (obj)=>{
						NetBattleUtil.StartShiLianBattle( currentCopyData.nextCopyModelData);
					};
					resultBtnText.text = "继续挑战";
				} else{
					resultBtnText.text = "结束";
				}
				break;

			case DictChapterTypeEnum.hero_collection:
				onCall = (obj)=>{
					NetBattleUtil.StartHeroCollectionBattle( currentCopyData.modelData );
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.girl_collection:
				if(currentCopyData.nextCopyModelData != null){
					onCall = (obj)=>{
						NetBattleUtil.StartGirlCollectionBattle( currentCopyData.nextCopyModelData);
					};
					resultBtnText.text = "继续挑战";
				} else{
					resultBtnText.text = "结束";
				}
				break;

			case DictChapterTypeEnum.world_boss:
				// The first defender is checked; a retry is offered only while its hp is above 0,
				// and the same check is used on a loss.
				if(battleLogicExport.logic.defences[0].hp > 0){
					onCall = (obj)=>{
						NetBattleUtil.StartWorldBossBattle( currentCopyData.chapterData,currentCopyData.copyID);
					};
					resultBtnText.text = "继续挑战";
				} else{
					resultBtnText.text = "结束";
				}
				break;
			case DictChapterTypeEnum.tianyuan:
				onCall = (obj)=>{
					NetBattleUtil.StartTianyuanBattle( currentCopyData.chapterData);
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.pvp:
				onCall = (obj)=>{
					UIPageManager.Instance.OpenPage("PvpPage",string.Empty);
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.tianji_boss:
				onCall = (obj)=>{
					UIPageManager.Instance.OpenPage("PlaySimpleGamePage","openIndex=2");
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.menpai_boss:
				onCall = (obj)=>{
					UIPageManager.Instance.OpenPage("MenPaiZhangMenBossPage",string.Empty);
				};
				resultBtnText.text = "领取奖励";
				break;
			default:
				resultBtnText.text = "结束";
				break;
			}

		} else {//失败
			resultDescText.text = "战斗失败-" + currentCopyData.modelData.name;
			switch (currentCopyData.dictChapterTypeEnum) {
			case DictChapterTypeEnum.shilian:
				onCall = (obj)=>{
					UIPageManager.Instance.GetPage<MainPage> ().ShowHeroSub (null);
				};
				resultBtnText.text = "加强战力";
				break;

			case DictChapterTypeEnum.hero_collection:
				onCall = (obj)=>{
					UIPageManager.Instance.GetPage<MainPage> ().ShowHeroSub (null);
				};
				resultBtnText.text = "加强战力";
				break;
			case DictChapterTypeEnum.girl_collection:
				onCall = (obj)=>{
					UIPageManager.Instance.GetPage<MainPage> ().ShowHeroSub (null);
				};
				resultBtnText.text = "加强战力";
				break;
			case DictChapterTypeEnum.world_boss:
				if(battleLogicExport.logic.defences[0].hp > 0){
					onCall = (obj)=>{
						NetBattleUtil.StartWorldBossBattle( currentCopyData.chapterData,currentCopyData.copyID);
					};
					resultBtnText.text = "继续挑战";
				} else{
					resultBtnText.text = "结束";
				}

				break;
			case DictChapterTypeEnum.tianyuan:
				onCall = (obj)=>{
					NetBattleUtil.StartTianyuanBattle( currentCopyData.chapterData);
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.pvp:
				onCall = (obj)=>{
					UIPageManager.Instance.OpenPage("PvpPage",string.Empty);
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.tianji_boss:
				onCall = (obj)=>{
					UIPageManager.Instance.OpenPage("PlaySimpleGamePage","openIndex=2");
				};
				resultBtnText.text = "继续挑战";
				break;
			case DictChapterTypeEnum.menpai_boss:
				onCall = (obj)=>{
					UIPageManager.Instance.OpenPage("MenPaiZhangMenBossPage",string.Empty);
				};
				resultBtnText.text = "继续挑战";
				break;
			default:
				resultBtnText.text = "结束";
				break;
			}
		}

		// Replaces the previous handler each time a result is shown. The lambdas hold the copy
		// data read above, so the button acts on the battle that just ended.
		UGUIEventListener.Get (onGoonBtn).onClick = (go) => {
			resultObject.SetActive(false);
			onCall(go);
		};
	}

	public void OnHideResultObject(GameObject go){
		resultObject.SetActive (false);
	}

	/// <summary>
	/// Does nothing when no copy is running.
	/// </summary>
	public override void OnCurrrentBattleBtn (GameObject go)
	{
		if(viewManager.controller.currentCopyData == null){
			return;
		}
		if(viewManager.controller.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.pvp
		   ||viewManager.controller.currentCopyData.dictChapterTypeEnum == DictChapterTypeEnum.menpai_boss){
			UIBoxManager.Instance.CreatePopMessage("不支持逃跑!");
		}else{
			viewManager.ExitBtnBattle ();
		}
	}
}
