/*
 * Lists the experience potions the player owns and consumes the one clicked. The "player" option
 * picks between hero potions and companion potions and decides which feeding path runs. Each path
 * clones the records it changes, pushes them to the server, and refreshes the items only when the
 * push succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MILAREL.UI;
using Grow;
using Com.Communication;
using ProtoBuf;

public class EatExpPage:UIPage
{
	public GrowRewardSubComponent rewardComponent;

	public bool player=false;//是否是主角吃药水
	public GrowHero selectHero;


	public override void DoLoad ()
	{
		base.DoLoad ();

		rewardComponent.DoLoad(OnPointerClick,null,null);
	}


	protected override void DoOpen ()
	{
		// Read on every open, so the same page instance can switch between the hero and a
		// companion.
		player=GetBoolOptionValue("player",false);
		string heroId=GetOptionValue("heroId");
		selectHero=GrowFun.Ins.GetGrowHero(heroId);

		InitUI();
	}

	public  void  InitUI()
	{

		List<DictGood.Model> selectModels;
		if(player)
		{
			selectModels=DictDataManager.Instance.dictGood.GetGoodsByType(DictGoodTypeEnum.zhujiao_yaoshui.ToString());
		}else
		{
			selectModels=DictDataManager.Instance.dictGood.GetGoodsByType(DictGoodTypeEnum.yaoshui.ToString());
		}

		
		List<GrowGood> allGoods=new List<GrowGood>();

		rewardComponent.ClearItems();
		// Only goods the player actually holds are listed; potion types with no GrowGood are
		// skipped.
		foreach (DictGood.Model model in selectModels) {
			GrowGood gg=GrowFun.Ins.growFullPlayer.GetGrowGood(model.id);
			if(gg!=null)
			{
				allGoods.Add(gg);
			}
		}
		
		rewardComponent.AddGooddItems(allGoods);
		rewardComponent.ResetGrid(allGoods.Count);
	}

	public  void FreshUI()
	{
		rewardComponent.FreshItems();
	}
	
	protected override void DoClose()
	{
		rewardComponent.ClearItems();
	}
	#region 吃药水
	//给主角加经验
	private void EatPlayerExp(GrowGood gg)
	{
		
		// The whole stack is consumed. For example, 5 potions of 100 give 500 experience, and the
		// good's count is then set to 0.
		int newAddExp=gg.modelData.add_exp*gg.instGood.goodNum;//总共加的经验
		
		int targetLev;
		int targetRestExp;
		//升级前，升级后
		GrowSimplePlayer.AddPlayerExp(GrowFun.Ins.growFullPlayer.exp,newAddExp,GrowFun.Ins.growFullPlayer.playerLev,out targetLev,out targetRestExp);
		
		CSSyncInstData netData=new CSSyncInstData();

		// The player record is sent only when the level rises; the remaining experience value is
		// always sent.
		if(targetLev>GrowFun.Ins.growFullPlayer.playerLev)
		{
			PBInstPlayer updatePlayer=Serializer.DeepClone<PBInstPlayer>(GrowFun.Ins.growFullPlayer.instPlayer);
			updatePlayer.level=targetLev;
			updatePlayer.saveExp=targetLev;

			netData.updateInstPlayer=updatePlayer;
		}

		GrowNet.SetPlayerLongPropVal(netData,PlayerPropType.exp.ToString(),targetRestExp);


		PBInstGood updateGood=Serializer.DeepClone<PBInstGood>(gg.instGood);
		updateGood.goodNum=0;
		netData.updateInstGoods.Add(updateGood);


		GrowNet.PushSyncInstData(netData,GrowNet.CSMessageType.eat_ohter_hero_exp,delegate(bool obj) {
			if(obj)
			{
				UIBoxManager.Instance.CreatePopMessage("增加经验:"+newAddExp);
				FreshUI();
			}
		},true);
	}
	//吃药水 给伙伴加经验
	private void EatHeroExp(GrowGood gg)
	{
		if(selectHero==null)
		{
			return;
		}
		int needAddExp=selectHero.GetHeroLevelUpNeedExp();

		int eatGoodNum=0;
		// The loop eats just enough potions to reach the next level, and never more than are held.
		// With 250 needed and 100 per potion, it runs 250→150→50→-50 and eats 3. At least one
		// potion is always eaten.
		do{
			needAddExp-=gg.modelData.add_exp;
			eatGoodNum++;
		}while(needAddExp>0&&eatGoodNum<gg.instGood.goodNum);

		int newAddExp=gg.modelData.add_exp*eatGoodNum;


		PBInstGood updateGood=Serializer.DeepClone<PBInstGood>(gg.instGood);
		updateGood.goodNum-=eatGoodNum;

		PBInstHero updateHero=Serializer.DeepClone<PBInstHero>(selectHero.instHero);

		int sourceLev=updateHero.level;
		// The level is read before and after AddHeroExp on the clone, so the level-up effect plays
		// only when the level actually changed.
		GrowNet.AddHeroExp(newAddExp,updateHero);
		int targetLev=updateHero.level;


		GrowNet.PushSyncInstData(new CSSyncInstData(){updateInstGoods={updateGood},updateInstHeros={updateHero}},GrowNet.CSMessageType.eat_main_hero_exp,delegate(bool obj) {
			if(obj)
			{
				if(targetLev>sourceLev)
				{
					SoundManager.Instance.PlayClip("audio/ui/hero_up");
					UIBoxManager.Instance.CreatePopUIParticle("effect/ui_gongxishengji");
				}
				FreshUI();
			}
			
		},true);
	}
	#endregion

	public void OnPointerClick(BagItemComponent item)
	{
		// Empty slots and stacks with a count of zero are ignored.
		if(item.gg==null)
			return;
		
		if(item.gg.instGood.goodNum<=0)
			return;

		GrowGood gg=item.gg;

		if(player)
		{
			EatPlayerExp(gg);
		}else
		{
			EatHeroExp(gg);
		}
	}

}
