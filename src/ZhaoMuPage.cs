/*
 * Recruitment page with single and tenfold draws paid in ruby. DoLoad wires the buttons and caches
 * the hero and good drop tables, plus the heroes flagged ten_must. Each button checks the ruby
 * balance, rolls the drops locally with choukaDropUtil and passes them to SendData. SendData puts
 * the drops, the ruby cost, a coin bonus and the draw count into one update and syncs it. On
 * success it shows a reward page.
 */
using Com.Communication;
using Grow;
using System;
using System.Collections.Generic;
using MILAREL.UI;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ZhaoMuPage : UIPage
{
    /// <summary>
    /// 招募
    /// </summary>
    public GameObject oneBtn;
    public GameObject tenBtn;
    /// <summary>
    /// 可以掉落的武将
    /// </summary>
    List<DictHeroZhaomuDropHero.Model> dropHeros;
    /// <summary>
    /// 必掉武将
    /// </summary>
    List<DictHeroZhaomuDropHero.Model> mustDropHeros;
    /// <summary>
    /// 可以掉落的物品，碎片卡
    /// </summary>
    List<DictHeroZhaomuDropGood.Model> dropGoods;
    public enum ZhaoMuType
    {
        CostOne, CostTen
    }

    /// <summary>
    /// Ruby prices of the two draws. The coin bonus fields below start at 1000 coin per ruby spent,
    /// giving 270000 and 2500000. SendData overwrites them from system config when an entry exists.
    /// </summary>
    public const int CostOneRunby = 270;
    public const int CostTenRunby = 2500;

    //花钱获取
    public int CostOneRubyGetTongqian = CostOneRunby * 1000;
    public int CostTenRubyGetTongqian = CostTenRunby * 1000;

    public override void DoLoad()
    {
        UGUIEventListener.Get(oneBtn).onClick = OnOneBtn;
        UGUIEventListener.Get(tenBtn).onClick = OnTenBtn;

        dropHeros = new List<DictHeroZhaomuDropHero.Model>();
        dropHeros.AddRange(DictDataManager.Instance.dictHeroZhaomuDropHero.Dict.Values);
        dropGoods = new List<DictHeroZhaomuDropGood.Model>();
        dropGoods.AddRange(DictDataManager.Instance.dictHeroZhaomuDropGood.Dict.Values);

        mustDropHeros = new List<DictHeroZhaomuDropHero.Model>();
        foreach (var dict in dropHeros)
        {
            // Heroes with ten_must above 0 form the pool for the guaranteed slot of a tenfold
            // draw.
            if (dict.ten_must > 0)
            {
                mustDropHeros.Add(dict);
            }
        }
    }

    private void OnOneBtn(GameObject go)
    {


        // If the balance is below the price, a prompt to buy ruby appears and no drops are rolled.
        if (Grow.GrowFun.Ins.growFullPlayer.ruby < CostOneRunby)
        {
            UIBoxManager.Instance.CreatYesAndNoBoxBuyRuby("灵石不足,是否前往捐赠？");
            return;
        }

        var drops = GetDrops(ZhaoMuType.CostOne);

        SendData(drops, ZhaoMuType.CostOne);
    }

    private void OnTenBtn(GameObject go)
    {
        if (Grow.GrowFun.Ins.growFullPlayer.ruby < CostTenRunby)
        {
            UIBoxManager.Instance.CreatYesAndNoBoxBuyRuby("灵石不足,是否前往捐赠？");
            return;
        }

        var drops = GetDrops(ZhaoMuType.CostTen);

        SendData(drops, ZhaoMuType.CostTen);
    }




    public void SendData(List<Drop> drops, ZhaoMuPage.ZhaoMuType zhaomuType)
    {
        var batchData = new UpdateData();
        batchData.AddDrops(drops);
        if (zhaomuType == ZhaoMuPage.ZhaoMuType.CostOne)
        {
            var dict = DictDataManager.Instance.dictSystemConfig.GetModel("CostOneRubyGetTongqian");
            if(dict != null)
            {
                // The config value replaces the field, so later draws keep it even if the entry
                // goes missing.
                CostOneRubyGetTongqian = int.Parse(dict.val);
            }

            //扣钱
            batchData.AddPlayerPropVal("ruby", -CostOneRunby);
            batchData.AddPlayerPropVal("coin", CostOneRubyGetTongqian);
            // player_zhaomu_count grows by the number of draws: 1 here and 10 in the tenfold
            // branch.
            batchData.AddPlayerPropCount("player_zhaomu_count", 1);
        }
        else if (zhaomuType == ZhaoMuPage.ZhaoMuType.CostTen)
        {
            var dict =DictDataManager.Instance.dictSystemConfig.GetModel("CostTenRubyGetTongqian");
            if (dict != null)
            {
                CostTenRubyGetTongqian = int.Parse(dict.val);
            }

            //扣钱
            batchData.AddPlayerPropVal("ruby", -CostTenRunby);
            batchData.AddPlayerPropVal("coin", CostTenRubyGetTongqian);
            batchData.AddPlayerPropCount("player_zhaomu_count", 10);
        }

        var updateData = batchData.ToNetData();
        GrowNet.PushSyncInstData(updateData, GrowNet.CSMessageType.zhaomu, (bool obj) =>
        {
            if (obj == true)
            {
                // The reward page shows the locally rolled drops only after the server accepts the
                // sync.
                UIBoxManager.Instance.CreatRewardPage(drops);
            }
        }, true);
    }


    /// <summary>
    /// 获取一组收获操作数据
    /// </summary>
    public List<Drop> GetDrops(ZhaoMuPage.ZhaoMuType zhaomuType)
    {
        //generate drops
        var drops = new List<Drop>();
        if (zhaomuType == ZhaoMuPage.ZhaoMuType.CostOne)
        {
            drops.Add(GetOneDrop());
        }
        else
        {
            for (int i = 0; i < 10; i++)
            {
                // In a tenfold draw the first slot is always a ten_must hero; the other nine use
                // the normal roll.
                if (i == 0)
                {
                    drops.Add(GetMustOneHero());
                }
                else
                {
                    drops.Add(GetOneDrop());
                }
            }

        }

        return drops;
    }


    /// <summary>
    /// 保底获取武将
    /// </summary>
    Drop GetMustOneHero()
    {
        var dropHeros = mustDropHeros;
        // One ten_must hero is picked by a random index into the list.
        var index = GrowFun.Ins.choukaDropUtil.Range(0, dropHeros.Count);
        return SuccessGetHero(dropHeros[index].hero_id);
    }

    /// <summary>
    /// 随机获取一个掉落     
    /// </summary>
    public Drop GetOneDrop()
    {

        var heros = new List<DictHeroZhaomuDropHero.Model>();
        double haveRadiuTotal = 0;
        foreach (var dict in dropHeros)
        {
            // Each hero gets its own roll and qualifies when the roll is at or below its
            // drop_radiu; a rate of 0.05 qualifies on a roll of 0.03. One hero is then picked by
            // random index among those that qualified, whatever their rates.
            var value = (float)GrowFun.Ins.choukaDropUtil.value;
            if (value <= dict.drop_radiu)
            {
                heros.Add(dict);
                haveRadiuTotal += dict.drop_radiu;
            }
        }

        if (heros.Count > 0)
        {
            var index = GrowFun.Ins.choukaDropUtil.Range(0, heros.Count);
            var hero = heros[index];


            return SuccessGetHero(hero.hero_id);
        }




        //获得没获得士兵的话，获得碎片。
        List<DictHeroZhaomuDropGood.Model> goods = null;



        // If no hero qualifies, goods are rolled the same way but with a strict less-than test.
        // The rolls repeat until at least one good qualifies.
        do
        {
            goods = new List<DictHeroZhaomuDropGood.Model>();
            haveRadiuTotal = 0;
            foreach (var dict in dropGoods)
            {
                var value = (float)GrowFun.Ins.choukaDropUtil.value;
                if (value < dict.drop_radiu)
                {
                    goods.Add(dict);
                    haveRadiuTotal += dict.drop_radiu;
                }
            }
            if (goods.Count > 0)
            {
                var index = GrowFun.Ins.choukaDropUtil.Range(0, goods.Count);

                var good = goods[index];


                return SuccessGetGood(good.good_id, good.drop_num);
            }
        } while (goods.Count <= 0);


        return SuccessGetGood("1", 10);

    }



    public Drop SuccessGetHero(string heroId)
    {
        // A hero drop is always a single unit, while goods use the table's drop_num.
        return new Drop { className = "hero", objName = heroId, objNum = 1 };
    }

    public Drop SuccessGetGood(string goodId, int num)
    {
        return new Drop { className = "good", objName = goodId, objNum = num };
    }
}
