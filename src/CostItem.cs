/*
 * Wraps one BagItemComponent as a clickable cost slot. The Init methods show the bag item for an
 * equipment, hero or good and route its click to OnClick, and the add button routes to OnAddClick.
 * Both hand this slot to the one callback stored by SetCallBack. ClearUI and Removed both clear
 * and hide the bag item, which leaves the slot empty.
 */
using UnityEngine;
using MILAREL.UI;

public class CostItem : MonoBehaviour
{
    public BagItemComponent bagItem;
    public GameObject addBtn;

    System.Action<CostItem> onClickItem;

    public void InitEquip(long equipUid)
    {
        bagItem.gameObject.SetActive(true);
        bagItem.InitEquip(equipUid);
        bagItem.SetCallBack(OnClick, null, null);
    }

    public void InitHero(string heroId)
    {
        bagItem.gameObject.SetActive(true);
        bagItem.InitHero(heroId);
        bagItem.SetCallBack(OnClick, null, null);
    }

    public void InitGood(string goodId)
    {
        bagItem.gameObject.SetActive(true);
        bagItem.InitGood(goodId);
        bagItem.SetCallBack(OnClick, null, null);
    }

    public void ClearUI()
    {
        bagItem.Clear();
        bagItem.gameObject.SetActive(false);
    }

    public void Removed()
    {
        bagItem.Clear();
        bagItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// The add button gets its listener only here, so this must run before clicks can reach the
    /// owner; a later call replaces the earlier callback.
    /// </summary>
    public void SetCallBack(System.Action<CostItem> onClick)
    {
        onClickItem = onClick;
        UGUIEventListener.Get(addBtn).onClick = OnAddClick;
    }

    void OnClick(BagItemComponent item)
    {
        if (onClickItem != null)
        {
            onClickItem(this);
        }
    }

    void OnAddClick(GameObject go)
    {
        if (onClickItem != null)
        {
            onClickItem(this);
        }
    }
}
