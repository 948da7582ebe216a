/*
 * A multi-select picker for items to spend, across six categories: heroes, girls, unequipped
 * equipment and three suit-piece good lists. Each category keeps its own list of selected id
 * strings in selectedItemList, keyed by selectType. The toggle group's index picks the category
 * and rebuilds the grid from player data, then re-highlights saved ids. Clicking an item toggles
 * its id in the current category's list. DoOpen seeds one category from the "selectItems" option
 * and opens its toggle. Confirming writes back only the current category's selection and the
 * category name, then closes.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;
using ProtoBuf;
using Com.Communication;
using Grow;

public class SelectCostItemPage : UIPage
{
    public GrowRewardSubComponent subSelectItemsComponent;
    public UIToggleGroupComponent toggleGroupComponent;
    public GameObject sureClickBtn;
    /// <summary>
    /// The six keys are created in DoLoad; a lookup with any other selectType has no entry.
    /// </summary>
    public Dictionary<string, List<string>> selectedItemList = new Dictionary<string, List<string>>();

    /// <summary>
    /// This must hold one of the six keys before OnClickItem or a ShowSelect method indexes
    /// selectedItemList.
    /// </summary>
    string selectType = string.Empty;

    public override void DoLoad()
    {
        selectedItemList["hero"] = new List<string>();
        selectedItemList["girl"] = new List<string>();
        selectedItemList["equip"] = new List<string>();
        selectedItemList["good_hero_suit"] = new List<string>();
        selectedItemList["good_girl_suit"] = new List<string>();
        selectedItemList["good_equip_suit"] = new List<string>();

        // The toggle group reports the chosen index to OnFreshCurrenToggleUI.
        toggleGroupComponent.DoLoad(OnFreshCurrenToggleUI);
        subSelectItemsComponent.DoLoad(OnClickItem, null, null);
        UGUIEventListener.Get(sureClickBtn).onClick = OnSureClick;
    }

    protected override void DoClose()
    {
        subSelectItemsComponent.ClearItems();
    }

    void OnClickItem(BagItemComponent item)
    {
        MILARELDebug.LogWarning("选中Item:" + item.itemName.text);
        // Identity is checked in order: a positive equipUid, then heroId, then goodId. The chosen
        // value is stored as a string, so equipUid 1024 becomes "1024". Clicking the same item
        // again removes the id and unselects it.
        if (item.equipUid > 0)
        {
            if (selectedItemList[selectType].Contains(item.equipUid.ToString()))
            {
                selectedItemList[selectType].Remove(item.equipUid.ToString());
                item.UnSelect();
            }
            else
            {
                selectedItemList[selectType].Add(item.equipUid.ToString());
                item.Selected();
            }
        }
        else if (!string.IsNullOrEmpty(item.heroId))
        {
            if (selectedItemList[selectType].Contains(item.heroId.ToString()))
            {
                selectedItemList[selectType].Remove(item.heroId.ToString());
                item.UnSelect();
            }
            else
            {
                selectedItemList[selectType].Add(item.heroId.ToString());
                item.Selected();
            }
        }
        else if (!string.IsNullOrEmpty(item.goodId))
        {
            if (selectedItemList[selectType].Contains(item.goodId.ToString()))
            {
                selectedItemList[selectType].Remove(item.goodId.ToString());
                item.UnSelect();
            }
            else
            {
                selectedItemList[selectType].Add(item.goodId.ToString());
                item.Selected();
            }
        }
        else
        {
            // An item with none of the three ids is only logged and changes no selection.
            Debug.LogError("bag item error");
        }

    }

    /// <summary>
    /// Maps toggle indices 0 to 5 to the six category keys. Any other index leaves selectType and
    /// the grid unchanged.
    /// </summary>
    protected void OnFreshCurrenToggleUI(int index)
    {
        switch (index)
        {
            case 0:
                //for hero                    
                selectType = "hero";
                ShowSelectHero();
                break;
            case 1:
                //for girl
                selectType = "girl";
                ShowSelectGirl();
                break;
            case 2:
                //for equip
                selectType = "equip";
                ShowSelectEquip();
                break;
            case 3:
                selectType = "good_hero_suit";
                ShowSelectHeroSuitGood();
                break;
            case 4:
                selectType = "good_girl_suit";
                ShowSelectGirlSuitGood();
                break;
            case 5:
                selectType = "good_equip_suit";
                ShowSelectEquipSuitGood();
                break;
            default:
                break;
        }
    }

    private void ShowSelectEquipSuitGood()
    {
        subSelectItemsComponent.ClearItems();
        // The player's list is copied before Reverse, so only the local copy is reordered.
        var goods = new List<GrowGood>();
        goods.AddRange(GrowFun.Ins.growFullPlayer.equipSuiPianList);
        goods.Reverse();
        subSelectItemsComponent.AddGooddItems(goods);
        // Saved ids are re-highlighted after the items are rebuilt, so switching tabs keeps the
        // visible selection.
        subSelectItemsComponent.SelectedGoodItems(selectedItemList[selectType]);
        // The grid is resized to the number of items just added.
        subSelectItemsComponent.ResetGrid(goods.Count);
    }
    private void ShowSelectGirlSuitGood()
    {
        subSelectItemsComponent.ClearItems();
        var goods = new List<GrowGood>();
        goods.AddRange(GrowFun.Ins.growFullPlayer.girlSuiPianList);

        goods.Reverse();
        subSelectItemsComponent.AddGooddItems(goods);
        subSelectItemsComponent.SelectedGoodItems(selectedItemList[selectType]);
        subSelectItemsComponent.ResetGrid(goods.Count);

    }
    private void ShowSelectHeroSuitGood()
    {
        subSelectItemsComponent.ClearItems();
        var goods = new List<GrowGood>();
        goods.AddRange(GrowFun.Ins.growFullPlayer.heroSuiPianList);

        goods.Reverse();
        subSelectItemsComponent.AddGooddItems(goods);
        subSelectItemsComponent.SelectedGoodItems(selectedItemList[selectType]);
        subSelectItemsComponent.ResetGrid(goods.Count);
    }

    private void ShowSelectEquip()
    {
        subSelectItemsComponent.ClearItems();
        var equipList = new List<GrowEquip>();
        // Walking backwards lists equipment in reverse order. Items whose instEquip.heroUid is
        // positive are skipped.
        for (int i = GrowFun.Ins.growFullPlayer.normalEquipList.Count - 1; i >= 0; i--)
        {
            var equip = GrowFun.Ins.growFullPlayer.normalEquipList[i];
            if (equip.instEquip.heroUid > 0)
            {
                continue;
            }
            equipList.Add(equip);
        }

        subSelectItemsComponent.AddEquipItems(equipList);

        subSelectItemsComponent.SelectedEquipItems(selectedItemList[selectType]);
        subSelectItemsComponent.ResetGrid(equipList.Count);
    }

    private void ShowSelectHero()
    {
        subSelectItemsComponent.ClearItems();
        var heroList = new List<GrowHero>();
        // Heroes are listed in reverse sorted order, skipping any hero for which IsHeroExistArray
        // returns true.
        for (int i = GrowFun.Ins.growFullPlayer.sortedHeros.Count - 1; i >= 0; i--)
        {
            var hero = GrowFun.Ins.growFullPlayer.sortedHeros[i];
            if (GrowFun.Ins.IsHeroExistArray(hero.instHero.heroId))
            {
                continue;
            }
            heroList.Add(hero);
        }

        subSelectItemsComponent.AddHeroItems(heroList);
        subSelectItemsComponent.SelectedHeroItems(selectedItemList[selectType]);
        subSelectItemsComponent.ResetGrid(heroList.Count);
    }
    private void ShowSelectGirl()
    {
        subSelectItemsComponent.ClearItems();
        var heroList = new List<GrowHero>();
        // Every girl is included, in reverse sorted order, with no filter.
        for (int i = GrowFun.Ins.growFullPlayer.sortedGirls.Count - 1; i >= 0; i--)
        {
            var hero = GrowFun.Ins.growFullPlayer.sortedGirls[i];
            heroList.Add(hero);
        }

        subSelectItemsComponent.AddHeroItems(heroList);
        subSelectItemsComponent.SelectedHeroItems(selectedItemList[selectType]);
        subSelectItemsComponent.ResetGrid(heroList.Count);
    }

    protected override void DoOpen()
    {
        // The selectType option must be one of the six keys for the lookup below to succeed.
        selectType = GetOptionValue("selectType");
        var selectItems = GetOptionValue("selectItems");
        var selects = CommonUtil.GetSplitString(selectItems, ',');
        // Only this category's selection is replaced. Other categories keep whatever the
        // persistent dictionary held from earlier opens.
        selectedItemList[selectType].Clear();
        selectedItemList[selectType].AddRange(selects);

        var index = 0;
        if (selectType == "hero")
        {
            index = 0;
        }
        else if (selectType == "girl")
        {
            index = 1;
        }
        else if (selectType == "equip")
        {
            index = 2;
        }
        else if (selectType == "good_hero_suit")
        {
            index = 3;
        }
        else if (selectType == "good_girl_suit")
        {
            index = 4;
        }
        else if (selectType== "good_equip_suit")
        {
            index = 5;
        }
        else
        {
            // An unrecognised selectType falls back to the hero tab, index 0.
            index = 0;
        }
        toggleGroupComponent.OpenWithToggleIndex(index);
    }

    void OnSureClick(GameObject go)
    {
        // Ids are joined with commas, so ["12","40"] becomes "12,40".
        SetOptionValue("selectItems", CommonUtil.CombineList(selectedItemList[selectType], ','));
        SetOptionValue("selectType", selectType);
        Close();
    }
}
