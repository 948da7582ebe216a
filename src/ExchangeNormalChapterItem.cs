/*
 * One row in the chapter list. Init shows the chapter name, the drop text of its first copy, and
 * an icon taken from the first enemy of that copy. Its button asks the server to move the player
 * to this chapter. On success it closes the open pages above the bottom one and forces the normal
 * battle to exit.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Grow;
using MILAREL.UI;
using Com.Communication;
using ProtoBuf;
using System;

public class ExchangeNormalChapterItem : UIItemPool {
	public Text chpaterName;
	public Text chapterCopyDrop;

	public CommonModelComponent icon;

	public GameObject btn;
	private DictChapterChapter.Model chapter;

	GrowChapter gc{
		get{
			return GrowFun.Ins.growFullPlayer.GetGrowChapter (chapter.id);
		}
	}

	static Action<bool> rb;
	/// <summary>
	/// Chapter ids are numeric strings and are compared with the player's unlocked and current
	/// chapter ids as integers. A locked chapter or the current chapter stops with a pop-up message
	/// before any request is sent.
	/// </summary>
	void OnBattleBtn(){
		int chpaterId = int.Parse(chapter.id);
		if (GrowFun.Ins.growFullPlayer.instPlayer.unlockedchapterId < chpaterId) {
			UIBoxManager.Instance.CreatePopMessage ("未解锁");
			return;
		}
		if (GrowFun.Ins.growFullPlayer.instPlayer.chapterId == chpaterId) {
			UIBoxManager.Instance.CreatePopMessage ("当前已在该区域");
			return;
		}
		// The request carries a deep copy with the new chapterId, so the player data held by
		// GrowFun is not changed here, even if the server refuses.
		var instPlayer = ProtoBuf.Serializer.DeepClone (GrowFun.Ins.growFullPlayer.instPlayer);
		instPlayer.chapterId = int.Parse(chapter.id);

		CSSyncInstData cSSyncInstData = new CSSyncInstData ();
		cSSyncInstData.updateInstPlayer = instPlayer;

		GrowNet.PushSyncInstData (cSSyncInstData, GrowNet.CSMessageType.exchange_normal_chapter,(bool obj)=>{
			if(obj){
                UIPageManager.Instance.ClosePagesRetainBottom();
                StageMainManager.Instance.normalManager.ForceExitNormalBattle();
            }
        }, true);
	}



	void Start(){
		UGUIEventListener.Get(btn).onClick = delegate(GameObject go) {
			OnBattleBtn();
		};
	}

	public void Init(DictChapterChapter.Model chapter){
		this.chapter = chapter;

		chpaterName.text = chapter.name;
		// Expects at least one copy for the chapter and at least one enemy on the first copy,
		// because both are read at index 0.
		List<DictChapterCopy.Model> copys = DictDataManager.Instance.dictChapterCopy.GetModels (this.chapter.id);
		chapterCopyDrop.text = "掉落：" + copys[0].drop;

		DictChapterCopy.Model copy = copys [0];
		DictChapterEnemy.Model enemy = DictDataManager.Instance.dictChapterEnemy.GetModel (copy.enemy_id [0]);
		DictHeroHero.Model model = DictDataManager.Instance.dictHeroHero.GetModel (enemy.hero_id);
		icon.SetOut (model);
	}
}
