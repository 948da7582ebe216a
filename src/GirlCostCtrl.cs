/*
 * Drives the girl breakdown tab with the same eight-slot pattern as the equipment tab, but the
 * slots hold hero ids. Slots fill automatically from sortedGirls or from a selection returned
 * through CostItemPage. An empty slot opens SelectCostItemPage with selectType=girl, and a filled
 * slot is emptied. The cost button deletes all slotted heroes and grants their summed
 * resolve_hero_val as girl_val.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Com.Communication;
using Grow;

// 怪物 启灵

public class GirlCostCtrl : MonoBehaviour
{
    public GridLayoutGroup grid;
    public CostItem prefab;
    public GameObject costEquipBtn;   // 放进熔炉按钮
    public List<CostItem> equipCostSolts;

    public Text heroCostDetail;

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
            // Example: two slotted girls with resolve_hero_val 30 and 50 give girlVal 80, which
            // the success message shows.
            int girlVal = 0;

            for (int i = 0; i < maxSoltCount; ++i)
            {
                if (equipCostSolts[i].bagItem.gh != null)
                {
                    // The delete list uses each loaded hero's instance id, while the slots
                    // themselves are filled by heroId.
                    uids.Add(equipCostSolts[i].bagItem.gh.instHero.id);
                    girlVal += equipCostSolts[i].bagItem.gh.modelData.resolve_hero_val;
                }
                    
            }

            // Nothing is sent when every slot is empty.
            if (uids.Count <= 0)
                return;

            CSSyncInstData reqData = new CSSyncInstData();
            reqData.deleteHeros.AddRange(uids);
            // girl_val grows by the sum, and resolve_girl_count grows by one per request, not per
            // girl.
            GrowNet.AddPlayerPropCount(reqData, "girl_val", girlVal);
            GrowNet.AddPlayerPropCount(reqData, "resolve_girl_count", 1);

            GrowNet.PushSyncInstData(reqData, GrowNet.CSMessageType.cost_girl, delegate(bool obj)
            {
                if (obj)
                {
                    MILAREL.UI.UIBoxManager.Instance.CreatePopMessage("获得炼魂值：" + girlVal);
                    FreshUI();
                }
            });
        };
    }

    public void DoOpen(List<string> selectedItemList)
    {
        heroCostDetail.text = LanguageUtil.Get("girlCostDetail");

        // An empty selection triggers auto-fill; otherwise the passed hero ids fill the slots in
        // order, up to maxSoltCount.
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
        foreach (var temp in equipCostSolts)
        {
            temp.ClearUI();
        }
    }

    void InsertUI(List<string> selectedItemList)
    {
        int ind = 0;
        foreach (string heroId in selectedItemList)
        {
            equipCostSolts[ind].InitHero(heroId);

            ind++;
            if (ind >= maxSoltCount)
                break;
        }

        for (; ind < maxSoltCount; ind++)
        {
            equipCostSolts[ind].Removed();
        }
    }

    void FreshUI()
    {
        int count = GrowFun.Ins.growFullPlayer.sortedGirls.Count;
        int ind = 0;  // 代表的是 CostSlot的Index
        // Scans from the end of sortedGirls and skips quality 10 and above until the slots are
        // full; leftover slots are emptied below.
        for (int i = count - 1; i >= 0; i--)
        {
            GrowHero gh = GrowFun.Ins.growFullPlayer.sortedGirls[i];

            if (gh.modelData.qulity >= 10)     // 10级怪物不可以被分解
                continue;

            equipCostSolts[ind].InitHero(gh.modelData.id);

            ind++;
            if (ind >= maxSoltCount)
                break;
        }

        for (; ind < maxSoltCount; ind++)
        {
            equipCostSolts[ind].Removed();
        }
    }

    List<string> GetItemList()
    {
        List<string> itemList = new List<string>();
        for (int i = 0; i < maxSoltCount; ++i)
        {
            string itemUid = equipCostSolts[i].bagItem.heroId;
            // A slot with an empty heroId counts as empty.
            if (!string.IsNullOrEmpty(itemUid))
                itemList.Add(itemUid);
        }

        return itemList;
    }

    void OnHeroClick(CostItem item)
    {
        // 如果不为空，则点击后直接将Solt清空  如果为空，则显示将魂界面
        if (string.IsNullOrEmpty(item.bagItem.heroId))
        {
            // 传入已有的热门件ID
            string itemStr = CommonUtil.CombineList(GetItemList(), ',');
            // The existing ids are joined by commas so the selector opens with them; its result
            // replaces the girl list in CostItemPage.
            MILAREL.UI.UIPageManager.Instance.OpenPage("SelectCostItemPage", "selectType=girl&selectItems=" + itemStr, item.transform.position);
        }
        else
        {
            item.Removed();
        }
    }
}
