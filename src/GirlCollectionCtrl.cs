/*
 * Builds and lays out the row of girl items. DoOpen clones the hidden prefab for each girl in the
 * dictionary's sorted list, DoClose destroys them, and SelectHero keeps a single item highlighted.
 * Item clicks go to the callback given to Init, so Init must run before any item is clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GirlCollectionCtrl : MonoBehaviour
{
    public GridLayoutGroup grid;
    public SelectGirlItem girlPrfab;
    private Action<SelectGirlItem> onClickHeroItem;
    private SelectGirlItem currentSelect;

    public List<SelectGirlItem> gridItems = new List<SelectGirlItem>();
    public AudioSource girlSource;

    void Awake()
    {
        // The prefab stays as an inactive template, and only its clones are shown.
        girlPrfab.gameObject.SetActive(false);
    }

    public void OnClickHeroItem(SelectGirlItem item)
    {
        onClickHeroItem(item);
    }
    public void Init(Action<SelectGirlItem> onClickEquipItem)
    {
        onClickHeroItem = onClickEquipItem;
     
    }
    
    public void DoClose()
    {
        foreach (var girl in gridItems)
        {
            girl.ClearUI();
            Destroy(girl.gameObject);
        }
        gridItems.Clear();
    }

    /// <summary>
    /// DoOpen appends without clearing gridItems, so DoClose must run between two opens or the
    /// items are duplicated.
    /// </summary>
    public void DoOpen()
    {
        var displayGirls = DictDataManager.Instance.dictHeroHero.GetPlayerSortGirls();
        foreach (var girl in displayGirls)
        {
            var item = Instantiate(girlPrfab);
            UnityTools.SetCenterParent(item.transform  , grid.transform );
            item.gameObject.SetActive(true);
            item.Init(OnClickHeroItem, girl.id);
            gridItems.Add(item);
        }
        var rectTransform = this.grid.GetComponent<RectTransform>();
        // The width fits every cell in one row: 6 girls with cell width 200 and spacing 10 give 6
        // × 210 = 1260.
        rectTransform.sizeDelta = new Vector2(displayGirls.Count * (grid.cellSize.x + grid.spacing.x) , rectTransform.sizeDelta.y );
        rectTransform.anchoredPosition = Vector3.zero;
    }
    
    public void FreshUI()
    {
        foreach (var girl in gridItems)
        {
            girl.FreshUI();
        }
    }

    public void SelectHero(SelectGirlItem girlItem)
    {
        if (currentSelect != null)
        {
            currentSelect.UnSelectItem();
        }
        currentSelect = girlItem;
        currentSelect.SelectItem();

    }

    public void Resume()
    {
        
    }
}
