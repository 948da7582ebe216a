/*
 * Keeps a horizontal strip of hero entries for one player and forwards their pointer events to
 * whoever sets the public callbacks. OnMoveInScreen grows heroItems from the hidden prefab as
 * needed, binds each entry to a hero, hides extras and widens the grid. OnMoveOutScreen destroys
 * every entry, so the next move-in builds them again. SelectHero keeps track of the one
 * highlighted entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Grow;
using MILAREL.UI;

public class MainHeroCollectCtrl : MonoBehaviour
{
    public GameObject heroItemPrefab;
    public GridLayoutGroup grid;
    public List<GameObject> heroItems;
    public Action<SelectHeroItem> onClick;
    public Action<DictHeroHero.Model, Vector2> onDrag;
    public Action<DictHeroHero.Model, Vector2> onPointerDown;
    public Action<DictHeroHero.Model> onPointerUp;

    public GrowFullPlayer player {
        get {
            return GrowFun.Ins.players[currentPid];
        }
    }

    /// <summary>
    /// Each forwarder checks its callback for null. The click forwarder passes the entry itself;
    /// the drag and press forwarders pass only the entry's hero model.
    /// </summary>
    void OnPointerClick(SelectHeroItem eventData)
    {
        if (onClick != null)
        {
            onClick(eventData);
        }
    }

    void OnDrag(SelectHeroItem eventData, Vector2 pos)
    {
        if (onDrag != null)
        {
            onDrag(eventData.model, pos);
        }
    }

    void OnPointerDown(SelectHeroItem eventData, Vector2 pos)
    {
        if (onPointerDown != null)
        {
            onPointerDown(eventData.model, pos);
        }
    }

    void OnPointerUp(SelectHeroItem eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(eventData.model);
        }
    }

    /// <summary>
    /// The prefab is hidden so it never shows as an entry; CreateHeroItem activates each copy
    /// explicitly.
    /// </summary>
    void Awake()
    {
        heroItemPrefab.SetActive(false);
        heroItems = new List<GameObject>();
    }

    public long currentPid;

    /// <summary>
    /// The local player's list comes from sortedHeros, while any other player's comes from the
    /// simple player's hero array. Only the missing entries are created. The first heros.Count
    /// entries are activated and bound; the rest are deactivated and keep their old binding.
    /// </summary>
    public void OnMoveInScreen(long pid)
    {
        currentPid = pid;
        List<GrowHero> heros = player.sortedHeros;
        if (currentPid != GrowFun.Ins.selfPid) {
            heros = player.growSimplePlayer.GetPlayerGrowHeroArrays();
        }
        for (int i = heroItems.Count; i < heros.Count; i++)
        {
            CreateHeroItem();
        }
        for (int i = 0; i < heroItems.Count; i++)
        {
            if (heros.Count > i)
            {
                if (!heroItems[i].activeSelf)
                {
                    heroItems[i].SetActive(true);
                }
                heroItems[i].GetComponent<SelectHeroItem>().Init(player.instPlayer.id, heros[i].modelData);
            }
            else
            {
                if (heroItems[i].activeSelf)
                {
                    heroItems[i].SetActive(false);
                }
            }
        }
        RectTransform trans = grid.GetComponent<RectTransform>();
        // Width is count × (cellSize.x + spacing.x), one column per hero. For example, 5 heroes
        // with a cell of 100 and spacing of 10 give 550.
        trans.sizeDelta = new Vector2(heros.Count * (grid.cellSize.x + grid.spacing.x), trans.sizeDelta.y);
    }

    private void CreateHeroItem()
    {
        GameObject heroItem = GameObject.Instantiate(heroItemPrefab);
        UnityTools.SetCenterParent(heroItem.transform, grid.transform);
        heroItem.SetActive(true);
        // Wires each entry's events to the forwarders above, which pass them on to this
        // controller's public callbacks.
        heroItem.GetComponent<SelectHeroItem>().onClick = OnPointerClick;
        heroItem.GetComponent<SelectHeroItem>().onDrag = OnDrag;
        heroItem.GetComponent<SelectHeroItem>().onPointerDown = OnPointerDown;
        heroItem.GetComponent<SelectHeroItem>().onPointerUp = OnPointerUp;
        heroItems.Add(heroItem);
    }

    public void OnMoveOutScreen()
    {
        foreach (var item in heroItems)
        {
            item.GetComponent<SelectHeroItem>().ClearUI();
            GameObject.Destroy(item);
        }
        heroItems.Clear();
    }

    public void FreshHeros()
    {
        foreach (var item in heroItems)
        {
            SelectHeroItem select = item.GetComponent<SelectHeroItem>();
             select.Fresh();
        }
    }

    public SelectHeroItem GetHero(string heroId) {
        foreach (var item in heroItems)
        {
            SelectHeroItem select = item.GetComponent<SelectHeroItem>();
            if (select.model.id == heroId) {
                return select;
            }
        }
        return null;
    }

    SelectHeroItem currentSelect;
    /// <summary>
    /// The previous selection is unselected even when no entry matches id; in that case
    /// currentSelect still points at the old entry.
    /// </summary>
    public void SelectHero(string id) {
        if (currentSelect != null) {
            currentSelect.UnSelectItem();
        }
        foreach (var item in heroItems)
        {
            SelectHeroItem select = item.GetComponent<SelectHeroItem>();
            if (select.model.id == id) {
                select.SelectItem();
                currentSelect = select;
                break;
            }
        }
    }
}
