/*
 * Hosts a tabbed cost screen where each toggle index hides all controllers and shows one, passing
 * it the selection list kept for that tab in selectedItemList. The controllers open
 * SelectCostItemPage over this page. When that page is removed, its selectType and selectItems
 * options replace that tab's list and reopen the matching tab, so the controller redraws from the
 * new selection. selectType is the shared cursor that names the current list, and the toggle
 * handler sets it before ShowGoodSuitCostCtrl reads it.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;

public class CostItemPage : UIPage
{
    public UIToggleGroupComponent toggleGroupComponent;
    public EquipBuildCtrl equipBuildCtrl;
    public HeroCostCtrl heroCostCtrl;
    public GirlCostCtrl girlCostCtrl;
    public EquipCostCtrl equipCostCtrl;
    public GoodCostCtrl goodCostCtrl;

    // 每次进入界面都 选择中的 - 熔炉 英雄 将魂

    public Dictionary<string, List<string>> selectedItemList = new Dictionary<string, List<string>>();

    string selectType = string.Empty;

    public override void DoLoad()
    {
        selectedItemList["hero"] = new List<string>();
        selectedItemList["girl"] = new List<string>();
        selectedItemList["equip"] = new List<string>();

        selectedItemList["good_hero_suit"] = new List<string>();
        selectedItemList["good_girl_suit"] = new List<string>();
        selectedItemList["good_equip_suit"] = new List<string>();

        toggleGroupComponent.DoLoad(OnFreshCurrenToggleUI);


    }

    protected override void DoOpen()
    {
        // openType chooses the first tab and "build_equip" opens tab 6; a missing or unknown value
        // falls back to tab 0.
        selectType = GetOptionValue("openType");

        int toggleindex = 0;
        if (selectType == "hero")
        {
            toggleindex = 0;
        }
        else if (selectType == "girl")
        {
            toggleindex = 1;
        }
        else if (selectType == "equip")
        {
            toggleindex = 2;
        }
        else if (selectType == "good_hero_suit")
        {
            toggleindex = 3;
        }
        else if (selectType == "good_girl_suit")
        {
            toggleindex = 4;
        }
        else if (selectType == "good_equip_suit")
        {
            toggleindex = 5;
        }
        else if (selectType == "build_equip")
        {
            toggleindex = 6;
        }
        else
        {
            toggleindex = 0;
        }

        toggleGroupComponent.OpenWithToggleIndex(toggleindex);
    }

    protected override void DoOnCoverPageRemove(UIPage coverPage)
    {
        if (coverPage is SelectCostItemPage)
        {
            selectType = coverPage.GetOptionValue("selectType");
            string items = coverPage.GetOptionValue("selectItems");
            // Entries are split on commas with empty entries dropped, so "101,205," gives
            // ["101","205"] and an empty selectItems gives an empty list, which the controllers
            // treat as auto-fill.
            string[] itemArr = CommonUtil.GetSplitString(items , ',', System.StringSplitOptions.RemoveEmptyEntries);

            // Clear then AddRange edits the list in place, so GoodCostCtrl, which holds a
            // reference to this same list, sees the new selection.
            selectedItemList[selectType].Clear();
            selectedItemList[selectType].AddRange(itemArr);

            // Same mapping as DoOpen except that there is no case for tab 6.
            int toggleindex = 0;
            if (selectType == "hero")
            {
                toggleindex = 0;
            }
            else if (selectType == "girl")
            {
                toggleindex = 1;
            }
            else if (selectType == "equip")
            {
                toggleindex = 2;
            }
            else if (selectType == "good_hero_suit")
            {
                toggleindex = 3;
            }
            else if (selectType == "good_girl_suit")
            {
                toggleindex = 4;
            }
            else if (selectType == "good_equip_suit")
            {
                toggleindex = 5;
            }
            else
            {
                toggleindex = 0;
            }

            toggleGroupComponent.OpenWithToggleIndex(toggleindex);
        }
        else
        {
            // Any other covering page only asks the toggle group to refresh the current tab, and
            // the stored selections stay as they are.
            toggleGroupComponent.FreshToggleUI();
        }

    }

    /// <summary>
    /// selectType must be set before the Show call because ShowGoodSuitCostCtrl looks up its list
    /// by it; tab 6 leaves selectType unchanged because the build controller takes no list.
    /// </summary>
    protected void OnFreshCurrenToggleUI(int index)         // 该方法为界面初始化之后 按钮刷新的时候调用
    {
        switch (index)
        {
            case 0:
                selectType = "hero";
                ShowHeroCostCtrl();
                break;
            case 1:
                selectType = "girl";
                ShowGirlCostCtrl();
                break;
            case 2:
                selectType = "equip";
                ShowEquipCostCtrl();
                break;
            case 3:
                selectType = "good_hero_suit";
                ShowGoodSuitCostCtrl(DictGoodTypeEnum.suipian);
                break;
            case 4:
                selectType = "good_girl_suit";
                ShowGoodSuitCostCtrl(DictGoodTypeEnum.girl_suipian);
                break;
            case 5:
                selectType = "good_equip_suit";
                ShowGoodSuitCostCtrl(DictGoodTypeEnum.equip_suipian);
                break;
            case 6:
                ShowEquipBuildCtrl();
                break;
            default:
                break;
        }
    }

    protected override void DoClose()
    {
        CloseAll();

    }

    /// <summary>
    /// Closes and hides every controller so that each Show method leaves only its own controller
    /// visible.
    /// </summary>
    void CloseAll()
    {
        equipBuildCtrl.DoClose();
        equipBuildCtrl.gameObject.SetActive(false);

        heroCostCtrl.DoClose();
        heroCostCtrl.gameObject.SetActive(false);

        girlCostCtrl.DoClose();
        girlCostCtrl.gameObject.SetActive(false);

        equipCostCtrl.DoClose();
        equipCostCtrl.gameObject.SetActive(false);

        goodCostCtrl.DoClose();
        goodCostCtrl.gameObject.SetActive(false);

    }

    void ShowEquipBuildCtrl()
    {
        CloseAll();
        equipBuildCtrl.gameObject.SetActive(true);
        equipBuildCtrl.DoOpen();
    }

    void ShowHeroCostCtrl()
    {
        CloseAll();
        heroCostCtrl.gameObject.SetActive(true);
        heroCostCtrl.DoOpen(selectedItemList["hero"]);
    }

    void ShowGirlCostCtrl()
    {
        CloseAll();
        girlCostCtrl.gameObject.SetActive(true);
        girlCostCtrl.DoOpen(selectedItemList["girl"]);
    }

    void ShowEquipCostCtrl()
    {
        CloseAll();
        equipCostCtrl.gameObject.SetActive(true);
        equipCostCtrl.DoOpen(selectedItemList["equip"]);
    }

    /// <summary>
    /// The three good tabs share one controller and are told apart by the good type argument and by
    /// the list under the current selectType.
    /// </summary>
    void ShowGoodSuitCostCtrl(DictGoodTypeEnum suipian)
    {
        CloseAll();
        goodCostCtrl.gameObject.SetActive(true);
        goodCostCtrl.DoOpen(suipian, selectedItemList[selectType]);
    }
}
