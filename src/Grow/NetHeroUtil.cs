/*
 * Requests a hero summon and a hero star-up. Each checks the player's good named by
 * star_up_good_id and, for star-up, the player's coins. It then sends cloned, reduced records
 * through GrowNet.PushSyncInstData and calls the caller's callback with the hero id only after a
 * successful push.
 */
using System;
using UnityEngine;
using Com.Communication;
using ProtoBuf;

using MILAREL.UI;

namespace Grow {
public class NetHeroUtil
{
	public static	void HeroSummon(string heroId,Action<string> SummonFun)
	{
        DictHeroHero.Model modelData = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        GrowGood tmpGood = GrowFun.Ins.growFullPlayer.GetGrowGood(modelData.star_up_good_id);
        int suipinCount = 0;
        if (tmpGood != null)
        {
            suipinCount = tmpGood.instGood.goodNum;
        }
        else
        {
            suipinCount = 0;
        }
        // Too few goods ends the summon silently, with no message, and a missing good counts as
        // zero.
        if (suipinCount < modelData.summon_cost_good_num)
        {
            return;
        }


        var updateGood = ProtoBuf.Serializer.DeepClone(tmpGood.instGood);
        // The clone carries the reduced count; the cached good is not changed here.
        updateGood.goodNum -= modelData.summon_cost_good_num;


        // The new hero is sent by its dictionary id together with the reduced good in one sync.
        GrowNet.PushSyncInstData(new CSSyncInstData() { addHeros = { modelData.id }, updateInstGoods = { updateGood } }, GrowNet.CSMessageType.hero_summon_hero, obj =>
        {
            if (obj)
            {
                                        
              SummonFun(heroId);
            }
           
        });



    }
	public static	void HeroStarLevUp(string heroId,Action<string> StarLevFun)
	{
        DictHeroHero.Model modelData = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        GrowHero tmpHero = GrowFun.Ins.growFullPlayer.GetGrowHero(heroId);
        // Heroes already at GrowFun.maxHeroStar are left unchanged without a message.
        if(tmpHero.instHero.starLev >= GrowFun.maxHeroStar) {
            return;
        }

        GrowGood tmpGood = GrowFun.Ins.growFullPlayer.GetGrowGood(modelData.star_up_good_id);

        if(tmpGood == null) {
            return;
        }
        // The suipian and cost_coin costs both come from tmpHero.starModel.
        DictHeroHeroStar.Model startModel = tmpHero.starModel;

        
        if(tmpGood.instGood.goodNum < startModel.suipian) {
            UIBoxManager.Instance.CreatePopMessage("碎片不足");
            return;
        }


        if(GrowFun.Ins.growFullPlayer.coin < startModel.cost_coin) {
            UIBoxManager.Instance.CreatePopMessage("金币不足:" + startModel.cost_coin);
            return;
        }
        var updateHero = ProtoBuf.Serializer.DeepClone(tmpHero.instHero);
        updateHero.starLev++;
        var updateGood = ProtoBuf.Serializer.DeepClone(tmpGood.instGood);
        updateGood.goodNum -= startModel.suipian;

        CSSyncInstData csSync = new CSSyncInstData();
        GrowNet.AddPlayerPropCount(csSync, "hero_star_up_count", 1);//英雄升星次数
        // Coins are deducted by adding a negative count, in the same sync as the star-up counter
        // and the hero and good updates.
        GrowNet.AddPlayerPropCount(csSync, "coin", -startModel.cost_coin);
        csSync.updateInstHeros.Add(updateHero);
        csSync.updateInstGoods.Add(updateGood);


        GrowNet.PushSyncInstData(csSync, GrowNet.CSMessageType.hero_star_up, (bool obj) => {
            if(obj) {
                StarLevFun(heroId);
            }
        });
    }
}
}
