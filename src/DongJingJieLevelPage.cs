/*
 * Shows the hero's current realm: its progress stage, ability descriptions, and a row per
 * breakthrough condition. The page also sends the breakthrough to the server. FreshUI rebuilds
 * everything from the current realm model. While building the condition rows it folds each row's
 * result into checkConditionOk, which the breakthrough button reads. After a successful
 * breakthrough the page refreshes itself against the new realm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using Grow;
using ProtoBuf;
using Com.Communication;

public class DongJingJieLevelItem:UIItemPool
{
	public Text desc;
	public GameObject btn;
	private string taskId;
	/// <summary>
	/// Only valid after Init; the page reads it right after calling Init on each row.
	/// </summary>
	public bool checkBool
	{
		get;
		private set;
	}

	private void Awake()
	{
		// The action button is shown only while the condition is unmet, so it only ever runs for
		// unfinished tasks.
		UGUIEventListener.Get(btn).onClick=delegate(GameObject go) {
			UILogicTool.DoTaskAction(taskId);
		};
	}


	public void Init(string taskId)
	{
		this.taskId=taskId;
		DictRewardTask.Model model=DictDataManager.Instance.dictRewardTask.GetModel(taskId);


		string showDesc=model.detail;
        //是否达成
		BaseCheckCondition cc= BaseCheckCondition.GetConditonObject(taskId);
		checkBool=cc.CheckCondition();

		if(checkBool)
		{
			showDesc+="(已完成)" ;
			showDesc=RichTextUtil.AddColor(showDesc,Color.green);
			btn.SetActive(false);
		}else{
			string statedesc=RichTextUtil.AddColor("(未完成)",Color.red);
			showDesc+=statedesc;
			btn.SetActive(true);
		}
		
		desc.text=showDesc;
	}

}

public class DongJingJieLevelPage:UIPage
{
    public Image jingjieLev;
    public Text jingjieLevTitle;
    public Text xiuweiNum;
    public Text jingjieLevState;
    public Text daohangGameYears;
    public Text xiulianGameYears;
    public Text jingjieDesc;
    public Text attributeCtrl;
    public GridLayoutGroup grid;
    public GameObject tupoConditionPrefab;

    public GameObject tupoBtn;

    public UIItemPoolCtrl<DongJingJieLevelItem> pool=new UIItemPoolCtrl<DongJingJieLevelItem>();

	/// <summary>
	/// Reset to true and ANDed with every condition row in FreshUI, so it is false if any one row
	/// fails.
	/// </summary>
	bool checkConditionOk=true;

	public override void DoLoad()
	{
		tupoConditionPrefab.SetActive(false);

		UGUIEventListener.Get(tupoBtn).onClick=delegate(GameObject go) {
			if (checkConditionOk) 
			{

				//扣除任务消耗的物品，扣除修为值，提升境界
			
				DictPlayerXiuweiLev.Model preModel=GrowFun.Ins.growFullPlayer.jingjieLevModel;

				// Every cost in the current realm's custom_tasks is added as a negative amount,
				// and the realm's full xiuwei requirement is also subtracted.
				UpdateData updateData=new UpdateData();

				List<string> taskIds=preModel.custom_tasks;
				foreach (string taskId in taskIds) {
					DictRewardTask.Model taskModel=DictDataManager.Instance.dictRewardTask.GetModel(taskId);
					updateData.Add(taskModel.class_id,taskModel.prop_id,taskModel.obj_id,-taskModel.obj_num);
				}
				updateData.AddPlayerPropVal(PlayerPropType.xiuwei_val.ToString(),-preModel.current_lev_xiuwei_val);

				CSSyncInstData updateDataNet=updateData.ToNetData();
				
				// The player record is cloned, so the raising of jingjieLev goes only into the
				// outgoing message and not into local state before the server answers.
				PBInstPlayer pip=Serializer.DeepClone<PBInstPlayer>(GrowFun.Ins.growFullPlayer.instPlayer);
				pip.jingjieLev++;
				updateDataNet.updateInstPlayer=pip;

				// Captured before the push so that, once attributes are recomputed on success, Des
				// can work on the before and after data for the popup.
				NormalAttributeData beforeNormalAttribtue=GrowFun.Ins.growFullPlayer.growSimplePlayer.jingjieAttributeData;

				GrowNet.PushSyncInstData(updateDataNet,GrowNet.CSMessageType.dongfu_jingjie_tupo,delegate(bool obj) 
				{
					if(obj)
					{
						GrowFun.Ins.growFullPlayer.growSimplePlayer.FreshPlayerAttribute();
						NormalAttributeData afterNormalAttribtue=GrowFun.Ins.growFullPlayer.growSimplePlayer.jingjieAttributeData;
						afterNormalAttribtue.Des(beforeNormalAttribtue);

						UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxishengxin");
						UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(afterNormalAttribtue));

					  FreshUI();
					}
					
				},true);
			}else
			{
				UIBoxManager.Instance.CreatePopMessage("突破条件还未达成");
			}
		};
	}
	
	private void FreshUI()
	{
		ClearUI();

		DictPlayerXiuweiLev.Model model=GrowFun.Ins.growFullPlayer.jingjieLevModel;

		jingjieLevTitle.text=model.name;
		jingjieLev.sprite=SpritePackerManager.Instance.GetSprite("jingjie_lev",model.spriteName);
		xiuweiNum.text="修为："+GrowFun.Ins.growFullPlayer.xiuwei_val+"/"+model.current_lev_xiuwei_val;
		//阶段分为1到4段，根据当前修为/总修为*3+1.
		long stage=(GrowFun.Ins.growFullPlayer.xiuwei_val*3)/model.current_lev_xiuwei_val+1;
		stage=(long)Mathf.Clamp(stage,1,4);
		jingjieLevState.text="阶段："+model.name+LanguageUtil.Get("dongfu_current_lev_state_"+stage);
		daohangGameYears.text="道行：0年";
		xiulianGameYears.text="修炼：已修炼0年";
		jingjieDesc.text=model.desc;
		
		string attr=string.Empty;
		
		foreach (string abilityId in model.advance_add) {
			DictAbility.Model ab=DictDataManager.Instance.dictAbility.GetModel(abilityId);
			attr+=ab.desc.Replace("\\n","\n");
		}
		
		
		attributeCtrl.text=attr;
		//create Tupo condition
		checkConditionOk=true;
		
		List<string> abilityTaskIds=model.advance_task;
		// Each condition row is evaluated in Init and immediately folded into checkConditionOk.
		foreach (var taskId in abilityTaskIds) {
			DongJingJieLevelItem item=pool.GetTaskItem(grid,tupoConditionPrefab.GetComponent<DongJingJieLevelItem>());
			
			item.Init(taskId);
			bool res=item.checkBool;
			
			checkConditionOk&=res;

		}
	}
	
	protected override void DoOpen()
	{
		FreshUI();
	}

	private void ClearUI()
	{
		pool.Hide();
	}
	protected override void DoClose()
	{

	}


}
