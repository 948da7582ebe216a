/*
 * Builds maxSoltCount hero slots once in Awake and lets the player dissolve the heroes placed in
 * them for hero_val. DoOpen fills the slots from a passed selection with InsertUI, or
 * automatically from the player's heroes with FreshUI when the selection is empty. Clicking an
 * empty slot opens SelectCostItemPage with the current selection; clicking a filled slot empties
 * it. The dissolve button deletes the slotted heroes on the server and adds their resolve values
 * to the player.
 */
using Com.Communication;
using Grow;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class HeroCostCtrl : MonoBehaviour
{
    public GridLayoutGroup grid;
    public CostItem prefab;
    public GameObject costEquipBtn;

    [HideInInspector]
    public List<CostItem> equipCostSolts;

    public Text heroCostDetail;

    /// <summary>
    /// Read in Awake to create the slots and by every loop afterwards, so equipCostSolts holds
    /// exactly this many items.
    /// </summary>
    public int maxSoltCount = 8;
    void Awake()
    {
        prefab.gameObject.SetActive(false);

        equipCostSolts = new List<CostItem>();
        for (int i = 0; i < maxSoltCount; i++)
        {
            CostItem newItem = GameObject.Instantiate<CostItem>(prefab);
            UnityTools.SetCenterParent(newItem.transform, grid.transform);
            newItem.gameObject.SetActive(true);

            // Every slot starts empty, with OnHeroClick as its click handler.
            newItem.Removed();
            newItem.SetCallBack(OnHeroClick);

            equipCostSolts.Add(newItem);
        }

        UGUIEventListener.Get(costEquipBtn).onClick = (GameObject go) =>
        {
            List<long> idList = new List<long>();
            int heroVal = 0;
            // Sums resolve_hero_val over the filled slots. For example, heroes worth 10 and 15
            // give heroVal 25.
            for (int i = 0; i < maxSoltCount; i++)
            {
                if (equipCostSolts[i].bagItem.gh != null)
                {
                    idList.Add(equipCostSolts[i].bagItem.gh.instHero.id);
                    heroVal += equipCostSolts[i].bagItem.gh.modelData.resolve_hero_val;
                }
            }
            // With no heroes in the slots, nothing is sent.
            if (idList.Count <= 0)
            {
                return;
            }

            CSSyncInstData syncInstData = new CSSyncInstData();
            syncInstData.deleteHeros.AddRange(idList);
            GrowNet.AddPlayerPropCount(syncInstData, "hero_val", heroVal);
            // resolve_hero_count goes up by 1 per dissolve, whatever the number of heroes.
            GrowNet.AddPlayerPropCount(syncInstData, "resolve_hero_count", 1);
            GrowNet.PushSyncInstData(syncInstData, GrowNet.CSMessageType.cost_hero, (obj) =>
            {
                if (obj)
                {
                    UIBoxManager.Instance.CreatePopMessage("获得炼魂值：" + heroVal);
                    // After success the slots are filled again automatically from the remaining
                    // heroes.
                    FreshUI();
                }
            }, true);
        };
    }

    public void DoOpen(List<string> selectedItemList)
    {
        heroCostDetail.text = LanguageUtil.Get("heroCostDetail");
        if (selectedItemList.Count == 0)
        {
            FreshUI();
        }
        else
        {
            InsertUI(selectedItemList);
        }
    }

    public void DoClose()
    {
        foreach (var item in equipCostSolts)
        {
            item.ClearUI();
        }
    }

    void InsertUI(List<string> selectedItemList)
    {
        // Fills slots in order, ignores entries past maxSoltCount, and empties the rest. For
        // example, 3 ids with 8 slots fill slots 0 to 2 and empty slots 3 to 7.
        int i = 0;
        foreach (var selectedItem in selectedItemList)
        {
            equipCostSolts[i].InitHero(selectedItem);
            i++;
            if (i >= maxSoltCount)
            {
                break;
            }
        }
        for (; i < maxSoltCount; i++)
        {
            equipCostSolts[i].Removed();
        }
    }

    void FreshUI()
    {
        int heroNum = GrowFun.Ins.growFullPlayer.sortedHeros.Count;
        int j = 0;
        // Walks sortedHeros from the end and skips heroes of legend quality or above and any for
        // which IsHeroExistArray is true. It stops once every slot is filled and empties any slots
        // left over.
        for (int i = heroNum - 1; i >= 0; i--)
        {
            GrowHero gh = GrowFun.Ins.growFullPlayer.sortedHeros[i];
            if (gh.modelData.qulity >= (int)HeroQulityEnum.legend)
            {
                continue;
            }
            if (GrowFun.Ins.IsHeroExistArray(gh.modelData.id))
            {
                continue;
            }

            equipCostSolts[j].InitHero(gh.modelData.id);
            j++;
            if (j >= maxSoltCount)
            {
                break;
            }
        }
        for (; j < maxSoltCount; j++)
        {
            equipCostSolts[j].Removed();
        }
    }

    /// <summary>
    /// Collects the hero ids of the filled slots, in slot order.
    /// </summary>
    List<string> GetItemList()
    {
        List<string> itemIdList = new List<string>();
        for (int i = 0; i < maxSoltCount; i++)
        {
            string itemId = equipCostSolts[i].bagItem.heroId;
            if (!string.IsNullOrEmpty(itemId))
            {
                itemIdList.Add(itemId);
            }
        }
        return itemIdList;
    }
    void OnHeroClick(CostItem item)
    {
        if (string.IsNullOrEmpty(item.bagItem.heroId))
        {
            // The current selection is passed comma-joined as selectItems, so the selection page
            // can open with it.
            string itemStr = CommonUtil.CombineList<string>(GetItemList(), ',');
            UIPageManager.Instance.OpenPage("SelectCostItemPage", "selectType=hero&selectItems=" + itemStr, item.transform.position);
        }
        else
        {
            item.Removed();
        }
    }
}
