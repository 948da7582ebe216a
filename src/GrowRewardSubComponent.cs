/*
 * A pooled grid of bag items that can hold equipment, goods or heroes. It forwards each item's
 * click, press and release to callbacks given in DoLoad. The Add methods take items from the pool
 * and bind them to those callbacks. The Selected methods mark items whose id is in a given list.
 * FreshItems destroys items that hold neither a good nor an equipment, refreshes the rest and
 * resizes the grid.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Grow;

public class GrowRewardSubComponent : MonoBehaviour{
    public BagItemComponent itemPrefab;
    public GridLayoutGroup grid;
    private Action<BagItemComponent> onClick;
    private Action<BagItemComponent> onEnter;
    private Action<BagItemComponent> onExit;

    public UIItemPoolCtrl<BagItemComponent> pool = new UIItemPoolCtrl<BagItemComponent>();

    /// <summary>
    /// A null item returns false. Otherwise the check covers every pooled item, including hidden
    /// ones.
    /// </summary>
    public bool Contain(BagItemComponent currentItem)
    {
        if (currentItem == null)
        {
            return false;
        }
        return pool.items.Contains (currentItem);
    }

    /// <summary>
    /// Each forwarding handler checks its callback first, so a null callback passed to DoLoad just
    /// ignores that event.
    /// </summary>
    private void OnPointerClick(BagItemComponent item)
    {
        if(onClick != null)
        {
            onClick(item);
        }
    }

    private void OnPointerDown(BagItemComponent item)
    {
        if (onEnter != null)
        {
            onEnter(item);
        }
    }

    private void OnPointerUp(BagItemComponent item)
    {
        if (onExit != null)
        {
            onExit(item);
        }
    }

    /// <summary>
    /// Store the callbacks here before items are added, because the Add methods bind every item to
    /// the handlers that read them.
    /// </summary>
    public void DoLoad(Action<BagItemComponent> _onClick, Action<BagItemComponent> _onEnter, Action<BagItemComponent> _onExit)
    {
        this.onClick = _onClick;
        this.onEnter = _onEnter;
        this.onExit = _onExit;
        itemPrefab.gameObject.SetActive(false);
    }

    public void ClearItems()
    {
        pool.Hide ();
    }

    public void AddEquipItems(List<GrowEquip> ges)
    {
        foreach (var ge in ges)
        {
            AddEquipItem(ge);
        }
    }

    private BagItemComponent AddEquipItem(GrowEquip ge)
    {
        BagItemComponent item = pool.GetTaskItem(grid, itemPrefab);
        item.SetCallBack(OnPointerClick, OnPointerDown, OnPointerUp);
        item.InitEquip(ge.instEquip.id);
        return item;
    }

    public void AddGooddItems(List<GrowGood> ggs)
    {
        foreach (var gg in ggs)
        {
            AddGooddItem(gg);
        }
    }

    private BagItemComponent AddGooddItem(GrowGood gg)
    {
        BagItemComponent item = pool.GetTaskItem(grid, itemPrefab);
        item.SetCallBack(OnPointerClick, OnPointerDown, OnPointerUp);
        item.InitGood(gg.modelData.id);
        return item;
    }

    public void AddHeroItems(List<GrowHero> ghs)
    {
        foreach (var gh in ghs)
        {
            AddHeroItem(gh);
        }
    }

    private BagItemComponent AddHeroItem(GrowHero gh)
    {
        BagItemComponent item = pool.GetTaskItem(grid, itemPrefab);
        item.SetCallBack(OnPointerClick, OnPointerDown, OnPointerUp);
        item.InitHero(gh.modelData.id);
        return item;
    }

    /// <summary>
    /// Items only ever get Selected here. Items whose id is not in the list are left as they were.
    /// </summary>
    internal void SelectedHeroItems(List<string> selectedItemList)
    {
        foreach (BagItemComponent item in pool.items)
        {
            if (selectedItemList.Contains(item.heroId))
            {
                item.Selected();
            }
        }
    }

    internal void SelectedGoodItems(List<string> selectedItemList)
    {
        foreach (BagItemComponent item in pool.items)
        {
            if (selectedItemList.Contains(item.goodId))
            {
                item.Selected();
            }
        }
    }

    /// <summary>
    /// Equipment is matched by its long uid, so each id string is parsed first. long.Parse throws a
    /// FormatException on a string that is not numeric.
    /// </summary>
    internal void SelectedEquipItems(List<string> selectedItemList)
    {
        List<long> uidList = new List<long>();
        foreach (string id in selectedItemList)
        {
            uidList.Add(long.Parse(id));
        }
        foreach (BagItemComponent item in pool.items)
        {
            if (uidList.Contains(item.equipUid))
            {
                item.Selected();
            }
        }
    }

    /// <summary>
    /// Sizes the grid for 4 items per row: rows = (count - 1) / 4 + 1. 9 items gives 8 / 4 + 1 = 3
    /// rows. 0 gives -1 / 4 = 0 in C#, plus 1, so still 1 row.
    /// </summary>
    public void ResetGrid(int count)
    {
        RectTransform rt = grid.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(0, (((count - 1) / 4) + 1) * (grid.cellSize.y + grid.spacing.y));
    }

    /// <summary>
    /// Returns null when the pool has no items.
    /// </summary>
    public Transform GetFirstBagItem()
    {
        if (pool.items.Count >= 1)
        {
            return pool.items[0].transform;
        }
        return null;
    }

    public void FreshItems()
    {
        // Walks backwards so that RemoveAt does not shift an item that has not been checked yet
        // into the current index.
        for (int i = pool.items.Count - 1; i >= 0; i--)
        {
            if (pool.items[i].gg == null && pool.items[i].ge == null)
            {
                pool.items[i].Clear();
                Destroy(pool.items[i].gameObject);
                pool.items.RemoveAt(i);
            }
            else
            {
                pool.items[i].FreshUI();
            }
        }
        // The new height is based on pool.index, the pool's count of items in use.
        ResetGrid(pool.index);
    }
}
