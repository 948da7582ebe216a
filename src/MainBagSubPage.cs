/*
 * Bag tab with five item categories chosen by toggles, a paged item grid and a detail panel for
 * the selected item. Turning a category on resets to page 0 and calls FreshPage, which clears the
 * grid, fills one page from the matching player list, updates the arrow buttons and selects the
 * first item. Selection goes through OnPointerClick, which keeps at most one highlighted item in
 * currentItem and points the detail panel at it. When a covering page closes, DoResume either
 * rebuilds the category or refreshes counts and keeps the current selection if it is still shown.
 */
using System.Collections.Generic;
using Grow;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MainBagSubPage : UISubPage
{
    public GrowRewardSubComponent rewardComponent;
    public ToggleGroup tg;
    public GrowItemDetailComponent growitemDetalComponentPrefab;
    public Transform growitemDetalComponentParentTrans;
    private GrowItemDetailComponent growitemDetalComponent;
    private ToggleHelper currentToggle;
    private BagItemComponent currentItem;
    private List<ToggleHelper> toggles;
    public GameObject leftCon;
    public GameObject leftBtn;
    public GameObject rightCon;
    public GameObject rightBtn;

    public int currentPageIndex;
    public int maxPageIndex;
    /// <summary>
    /// Items per page; the Show methods divide by this value, so it must be positive.
    /// </summary>
    public int everyCountByPage = 100;

    protected override void DoLoad()
    {
        base.DoLoad();
        // The grid reports clicks, presses and releases to this page's handlers.
        this.rewardComponent.DoLoad(OnPointerClick, OnPointerDown, OnPointerUp);
        
        
        this.growitemDetalComponent=GameObject.Instantiate<GrowItemDetailComponent>(this.growitemDetalComponentPrefab);
        UnityTools.SetCenterParent(this.growitemDetalComponent.transform, this.growitemDetalComponentParentTrans.transform);

        this.toggles = new List<ToggleHelper>();

        // Collects toggles including inactive ones; their order in the hierarchy becomes the
        // category index that FreshPage switches on.
        this.tg.GetComponentsInChildren<ToggleHelper>(true, this.toggles);
        for (int i = 0; i < this.toggles.Count; i++)
        {
            this.toggles[i].SetOff();
            this.toggles[i].toggleCallBack = OnValueChanged;
        }

        UGUIEventListener.Get(leftBtn).onClick = go =>
            {              
                
                // The arrows move one page within 0..maxPageIndex and redraw; at either end the
                // click does nothing.
                if (this.currentPageIndex > 0)
                {
                    this.currentPageIndex--;
                    FreshPage();
                }
            };

        UGUIEventListener.Get(rightBtn).onClick = go =>
            {
                if (this.currentPageIndex < this.maxPageIndex)
                {
                        this.currentPageIndex++;

                        FreshPage();
                }
            };
    }

    protected override void DoClose()
    {
        rewardComponent.ClearItems();
        this.growitemDetalComponent.ClearUI();
    }

    public override void DoMoveInScreen()
    {
        // Every toggle but the first is turned off and the first is turned on, and its handler is
        // then called directly so the first category loads.
        for (int i = 1; i < toggles.Count; i++)
        {
            toggles[i].SetOff();
        }
        toggles[0].SetOn();
        OnValueChanged(toggles[0], true);
    }


	protected override void DoResume(UIPage coverPage)
	{
        if (coverPage is RewardPage)
        {
            // A reward page can ask for a full rebuild with the freshAll option, which restarts
            // the current category at page 0; otherwise only counts are refreshed.
            var freshAll = coverPage.GetBoolOptionValue("freshAll", false);

            if (freshAll)
            {
                OnValueChanged(currentToggle, true);
            }
            else
            {
                FreshItemNums();
            }
        }
        else
        {
            FreshItemNums();
        }
	}

	
	void OnValueChanged(ToggleHelper th, bool isOn)
	{
		// Only the toggle being turned on acts, and switching category always returns to the first
		// page.
		if (isOn)
		{
            MILARELDebug.LogWarning("index:" + th.name + " ison:" + isOn);
            this.currentToggle = th;
            this.currentPageIndex = 0;
            FreshPage();
		}
	}

    private int ShowEquips()
    {
        var list = new List<GrowEquip>();
        // Last page index by integer division: 250 equipments at 100 per page give 249/100 = 2, so
        // page 2 shows items 200 to 249; an empty list gives -1/100 = 0, leaving one empty page.
        this.maxPageIndex = (GrowFun.Ins.growFullPlayer.normalEquipList.Count - 1) / this.everyCountByPage;

        int start = this.currentPageIndex * this.everyCountByPage;

        // Stops at the page size or the end of the list, whichever comes first.
        for (int i = start; i < start + this.everyCountByPage && i < GrowFun.Ins.growFullPlayer.normalEquipList.Count; i++)
        {
            list.Add(GrowFun.Ins.growFullPlayer.normalEquipList[i]);
        }

        this.rewardComponent.AddEquipItems(list);

        return list.Count;
    }

    private int ShowMagic()
    {
        var list = new List<GrowEquip>();
        // Same paging as ShowEquips, over magicList.
        this.maxPageIndex = (GrowFun.Ins.growFullPlayer.magicList.Count - 1) / this.everyCountByPage;
        int start = this.currentPageIndex * this.everyCountByPage;

        for (int i = start; i < start + this.everyCountByPage && i < GrowFun.Ins.growFullPlayer.magicList.Count; i++)
        {
            list.Add(GrowFun.Ins.growFullPlayer.magicList[i]);
        }

        this.rewardComponent.AddEquipItems(list);

        return list.Count;
    }

    private int ShowNormalGoods()
    {
        var list = new List<GrowGood>();
        this.maxPageIndex = (GrowFun.Ins.growFullPlayer.normalGoodList.Count - 1) / this.everyCountByPage;
        int start = this.currentPageIndex * this.everyCountByPage;

        for (int i = start; i < start + this.everyCountByPage && i < GrowFun.Ins.growFullPlayer.normalGoodList.Count; i++)
        {
            list.Add(GrowFun.Ins.growFullPlayer.normalGoodList[i]);
        }

        this.rewardComponent.AddGooddItems(list);

        return list.Count;
    }


    private int ShowGoodSuipian()
    {
        var list = new List<GrowGood>();
        this.maxPageIndex = (GrowFun.Ins.growFullPlayer.suipianList.Count - 1) / this.everyCountByPage;
        int start = this.currentPageIndex * this.everyCountByPage;

        for (int i = start; i < start + this.everyCountByPage&&i < GrowFun.Ins.growFullPlayer.suipianList.Count; i++)
        {
            list.Add(GrowFun.Ins.growFullPlayer.suipianList[i]);
        }

        this.rewardComponent.AddGooddItems(list);

        return list.Count;
    }

    private int ShowGoodDaojus()
    {
        var list = new List<GrowGood>();
        this.maxPageIndex = (GrowFun.Ins.growFullPlayer.daojuList.Count - 1) / this.everyCountByPage;
        int start = this.currentPageIndex * this.everyCountByPage;

        for (int i = start; i < start + this.everyCountByPage && i < GrowFun.Ins.growFullPlayer.daojuList.Count; i++)
        {
            list.Add(GrowFun.Ins.growFullPlayer.daojuList[i]);
        }

        this.rewardComponent.AddGooddItems(list);

        return list.Count;
    }

    /// <summary>
    /// Redraws counts in place; if the selected item is no longer in the grid, the first item is
    /// selected instead, or the detail panel is hidden when the grid is empty.
    /// </summary>
    private void FreshItemNums()
    {
        rewardComponent.FreshItems();

        if (rewardComponent.Contain(currentItem))
        {//当前按钮存在
            currentItem.Selected();
        }
        else
        {
            Transform trans = rewardComponent.GetFirstBagItem();
            if (trans != null)
            {
                OnPointerClick(trans.GetComponent<BagItemComponent>());
            }
            else
            {
                OnPointerClick(null);                 
            }
        }            
    }

    public void FreshPage()
    {
        // The old selection is dropped before the items it belongs to are cleared.
        this.HideCurrentItemSelct();
        this.rewardComponent.ClearItems();

        int index = this.toggles.IndexOf(this.currentToggle);

        int count = 0;
        // Toggle indexes 0 to 4 select normalGoodList, daojuList, suipianList, normalEquipList and
        // magicList; any other index leaves the grid empty with count 0.
        switch (index)
        {
            case 0:
                count = this.ShowNormalGoods();
                break;
            case 1:
                count = this.ShowGoodDaojus();
                break;
            case 2:
                count = this.ShowGoodSuipian();
                break;
            case 3:
                count = this.ShowEquips();
                break;
            case 4:
                count = this.ShowMagic();
                break;
        }

        // Resizes the grid for the number of items actually shown.
        this.rewardComponent.ResetGrid(count);

        if (this.currentPageIndex == 0)
        {
            this.leftCon.SetActive(false);
        }
        else
        {
            this.leftCon.SetActive(true);
        }

        // With a single page both arrows are hidden, because index 0 is also maxPageIndex.
        if (this.currentPageIndex == this.maxPageIndex)
        {
            this.rightCon.SetActive(false);
        }
        else
        {
            this.rightCon.SetActive(true);
        }


        Transform trans = rewardComponent.GetFirstBagItem();
        if (trans != null)
        {
            OnPointerClick(trans.GetComponent<BagItemComponent>());
        }
        else
        {
            OnPointerClick(null);
        }

       
    }

    public void OnPointerDown(BagItemComponent item)
    {
    }
    public void OnPointerUp(BagItemComponent item)
    {
    }

    void HideCurrentItemSelct()
    {
        if (currentItem != null)
            currentItem.UnSelect();
        currentItem = null;
    }

	public void OnPointerClick(BagItemComponent item)
	{
        // The previous highlight is cleared first so that at most one item stays marked.
        HideCurrentItemSelct();
        
		if (item == null)
		{
            this.growitemDetalComponent.gameObject.SetActive(false);
            return;
		}
        this.growitemDetalComponent.gameObject.SetActive(true);
        currentItem = item;
		currentItem.Selected();

		// Equipment is passed to the detail panel by its instance id and goods by goodId; for any
		// other item the panel is shown without being initialized here.
		if (item.ge != null)
		{
            this.growitemDetalComponent.Init("equip", string.Empty, item.ge.instEquip.id.ToString());
		}
		else if (item.gg != null)
		{
            this.growitemDetalComponent.Init("good", string.Empty, item.gg.instGood.goodId);
		}

	}

}
