/*
 * Drives the equipment breakdown tab with maxSoltCount slots. The slots are filled either
 * automatically from unequipped equipment or from a selection passed in by CostItemPage. Clicking
 * a filled slot empties it. Clicking an empty slot opens SelectCostItemPage with the current uids,
 * and the result comes back through CostItemPage. The cost button deletes all slotted equipment in
 * one request, adds each item's resolve yield, and on success refills the slots and shows the
 * gains.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Com.Communication;
using Grow;

public class EquipCostCtrl : MonoBehaviour
{
    public GridLayoutGroup grid;
    public CostItem prefab;
    public GameObject costEquipBtn;   // 分解装备按钮
    /// <summary>
    /// Built in Awake, where each slot is an instance of the hidden prefab parented to the grid.
    /// </summary>
    public List<CostItem> equipCostSolts;

    public Text equipCostDetail;

    public int maxSoltCount = 8;

    public void Awake()
    {
        prefab.gameObject.SetActive(false);
        equipCostSolts = new List<CostItem>();
        for (int i = 0; i < maxSoltCount; i++)
        {
            var temp = UnityEngine.Object.Instantiate(prefab);
            UnityTools.SetCenterParent(temp.transform, grid.transform);
            temp.gameObject.SetActive(true);

            temp.Removed();
            temp.SetCallBack(OnEquipClick);

            equipCostSolts.Add(temp);
        }

        MILAREL.UI.UGUIEventListener.Get(costEquipBtn).onClick = delegate(GameObject go)
        {
            List<long> uids = new List<long>();
            UpdateData updateData = new UpdateData();

            for (int i = 0; i < maxSoltCount; ++i)
            {
                // Only slots with a loaded equipment (ge not null) take part, and each one adds
                // its Cost() result to the shared UpdateData.
                if (equipCostSolts[i].bagItem.ge != null)
                {
                    uids.Add(equipCostSolts[i].bagItem.equipUid);
                    updateData.Add(equipCostSolts[i].bagItem.ge.Cost());
                }
            }

            // Nothing is sent when every slot is empty.
            if (uids.Count <= 0)
                return;

            CSSyncInstData reqData = updateData.ToNetData();
            reqData.deleteEquips.AddRange(uids);

            GrowNet.AddPlayerPropCount(reqData, "resolve_equip_count", 1);

            GrowNet.PushSyncInstData(reqData, GrowNet.CSMessageType.cost_equip, delegate(bool obj)
            {
                if (obj)
                {
                    FreshUI();
                    MILAREL.UI.UIBoxManager.Instance.CreateMulityPopMessage(updateData.ToDropSB());
                }
            });
        };
    }

    public void DoOpen(List<string> selectedItemList)
    {
        equipCostDetail.text = LanguageUtil.Get("equipCostDetail");

        // An empty selection means auto-fill; otherwise the given uids fill the slots in order.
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
        foreach (string equipUid in selectedItemList)
        {
            // Entries are equipment uids stored as strings; at most maxSoltCount are used and
            // later ones are ignored.
            long uid = long.Parse(equipUid);
            equipCostSolts[ind].InitEquip(uid);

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
        int count = GrowFun.Ins.growFullPlayer.normalEquipList.Count;
        int ind = 0;  // 代表的是 CostSlot的Index
        // Walks the list from its end. Example: with 12 eligible equipment only the last 8 fill
        // the slots; with 3, the remaining 5 slots are emptied below.
        for (int i = count - 1; i >= 0; i--)
        {
            GrowEquip ge = GrowFun.Ins.growFullPlayer.normalEquipList[i];

            if (ge.instEquip.heroUid > 0)   // 装备着别的装备的时候，就是不显示
                continue;

            if (ge.modelData.qulity >= 12)     // 12级装备不可以被分解
                continue;

            equipCostSolts[ind].InitEquip(ge.instEquip.id);
            ind++;
            if (ind >= maxSoltCount)
                break;
        }

        for ( ; ind < maxSoltCount; ind++)
        {
            equipCostSolts[ind].Removed();
        }
    }

    List<string> GetItemList()
    {
        List<string> itemList = new List<string>();

        for (int i = 0; i < maxSoltCount; ++i)
        {
            long itemUid = equipCostSolts[i].bagItem.equipUid;
            // Only uids above 0 count as filled slots.
            if (itemUid > 0)
                itemList.Add(itemUid.ToString());
        }

        return itemList;
    }

    void OnEquipClick(CostItem item)
    {
        // 如果不为空，则点击后直接将Solt清空  如果为空，则显示将魂界面
        if (item.bagItem.equipUid > 0)
        {
            item.Removed();
        }
        else
        {
            // The current uids are joined by commas and passed as selectItems so the selector
            // starts from them, and the slot's position is passed along too.
            string itemStr = CommonUtil.CombineList(GetItemList(), ',');
            MILAREL.UI.UIPageManager.Instance.OpenPage("SelectCostItemPage", "selectType=equip&selectItems=" + itemStr, item.transform.position);
        }
    }
}
