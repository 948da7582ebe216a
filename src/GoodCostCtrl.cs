/*
 * Drives the three shard breakdown tabs through one controller. DoOpen sets the active good type
 * and keeps the page's selection list, and FreshUI fills up to eight slots from that list. The
 * cost button deletes every slotted good and adds their summed ShardVal to hero_val, girl_val or
 * equip_val, depending on the type. Empty slots open SelectCostItemPage with the selectType of the
 * active tab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Com.Communication;
using Grow;

public class GoodCostCtrl : MonoBehaviour
{
    public GridLayoutGroup grid;
    public GameObject costEquipBtn;   // 放进熔炉按钮
    public CostItem prefab;
    public List<CostItem> equipCostSolts;

    public Text heroCostDetail;

    DictGoodTypeEnum selectGoodType;
    /// <summary>
    /// Holds the same list object as CostItemPage's entry for the active tab, so edits made there
    /// show up on the next FreshUI.
    /// </summary>
    List<string> selectedGoods = new List<string>();

    public int maxSoltCount = 8;

    void Awake()
    {
        prefab.gameObject.SetActive(false);
        equipCostSolts = new List<CostItem>();
        for (int i = 0; i < maxSoltCount; i++)
        {
            var temp = UnityEngine.Object.Instantiate(prefab);
            UnityTools.SetCenterParent(temp.transform, grid.transform);
            temp.gameObject.SetActive(true);

            temp.Removed();
            temp.SetCallBack(OnHeroClick);

            equipCostSolts.Add(temp);
        }


        MILAREL.UI.UGUIEventListener.Get(costEquipBtn).onClick = delegate(GameObject go)
        {
            List<long> uids = new List<long>();
            int heroVal = 0;

            for (int i = 0; i < maxSoltCount; ++i)
            {
                if (equipCostSolts[i].bagItem.gg != null)
                {
                    uids.Add(equipCostSolts[i].bagItem.gg.instGood.id);
                    heroVal += ShardVal(equipCostSolts[i].bagItem.gg);
                }

            }

            if (uids.Count <= 0)
                return;

            CSSyncInstData reqData = new CSSyncInstData();
            reqData.deleteGoods.AddRange(uids);
            // suipian credits hero_val, girl_suipian credits girl_val, and any other type credits
            // equip_val.
            GrowNet.AddPlayerPropCount(reqData, selectGoodType == DictGoodTypeEnum.suipian ? "hero_val" : selectGoodType == DictGoodTypeEnum.girl_suipian ? "girl_val" : "equip_val", heroVal);
            // One resolve_hero_chip_count is added per request, whatever the type.
            GrowNet.AddPlayerPropCount(reqData, "resolve_hero_chip_count", 1);

            GrowNet.PushSyncInstData(reqData, GrowNet.CSMessageType.cost_good, delegate(bool obj)
            {
                if (obj)
                {
                    MILAREL.UI.UIBoxManager.Instance.CreatePopMessage("获得炼魂值：" + heroVal);
                    FreshUI();
                }
            });
        };
    }

    public void DoOpen(DictGoodTypeEnum goodType, List<string> selectedItemList)
    {
        selectGoodType = goodType;
        // No copy is made, so the list stays shared with CostItemPage.
        selectedGoods = selectedItemList;

        heroCostDetail.text = LanguageUtil.Get("suitCostDetail");


        FreshUI();
    }

    public void DoClose()
    {
        foreach (var temp in equipCostSolts)
        {
            temp.ClearUI();
        }
    }

    void FreshUI()
    {
        int i = 0;
        // Goods that GetGrowGood cannot find are skipped without taking a slot.
        foreach (var goodId in selectedGoods)
        {
            if (i >= maxSoltCount)
            {
                break;
            }
            if (GrowFun.Ins.growFullPlayer.GetGrowGood(goodId) != null)
            {
                equipCostSolts[i].InitGood(goodId);
                i++;
            }
        }
        for (; i < maxSoltCount; i++)
        {
            equipCostSolts[i].Removed();
        }
    }

    // 每个碎片得其合成物的价值除以合成所需的碎片数
    int ShardVal(GrowGood gg)
    {
        // Equipment shards are worth the target equipment's equip_val times the shard count,
        // divided by the cost_num of the first recipe row found for this good id.
        if (selectGoodType == DictGoodTypeEnum.equip_suipian)
        {
            int costNum = DictDataManager.Instance.dictEquipEquipCbaCost.GetTargetEquipsFormGoodId(gg.instGood.goodId)[0].cost_num;
            return (int)(DictDataManager.Instance.dictEquipEquip.GetModel(gg.modelData.suit_hero_id).equip_val * gg.instGood.goodNum / costNum);
        }
        DictHeroHero.Model heroModel = DictDataManager.Instance.dictHeroHero.GetModel(gg.modelData.suit_hero_id);
        // Example: resolve_hero_val 100, 25 shards and summon_cost_good_num 50 give 100*25/50 =
        // 50; multiplying first keeps the integer division from truncating a per-shard value.
        return heroModel.resolve_hero_val * gg.instGood.goodNum / heroModel.summon_cost_good_num;
    }

    void OnHeroClick(CostItem item)
    {
        // 如果不为空，则点击后直接将Solt清空  如果为空，则显示将魂界面
        if (string.IsNullOrEmpty(item.bagItem.heroId))
        {
            // The selector receives only a selectType and no current ids; the chosen list comes
            // back through CostItemPage.
            if (selectGoodType == DictGoodTypeEnum.suipian)
            {
                MILAREL.UI.UIPageManager.Instance.OpenPage("SelectCostItemPage", "selectType=good_hero_suit", item.transform.position);
            }
            else if (selectGoodType == DictGoodTypeEnum.girl_suipian)
            {
                MILAREL.UI.UIPageManager.Instance.OpenPage("SelectCostItemPage", "selectType=good_girl_suit", item.transform.position);
            }
            else if (selectGoodType == DictGoodTypeEnum.equip_suipian)
            {
                MILAREL.UI.UIPageManager.Instance.OpenPage("SelectCostItemPage", "selectType=good_equip_suit", item.transform.position);
            }
        }
        else
        {
            item.Removed();
        }
    }
}
