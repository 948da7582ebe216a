/*
 * Lists the equipment that can fill one slot of one hero, 20 per page, with left and right page
 * buttons. DoOpen reads the heroId, equipPos and magic options and builds growEquips from the
 * player's equipment of the matching type. It then sets maxPageIndex and calls FreshPage.
 * FreshPage redraws only the current page from pooled items and shows or hides the arrow
 * containers. The page buttons wired in DoLoad change currentPageIndex and call FreshPage again,
 * so growEquips and the two page indexes are the state they all share.
 */
using UnityEngine;
using Grow;
using MILAREL.UI;
using UnityEngine.UI;
using System.Collections.Generic;
using Com.Communication;
using ProtoBuf;

public class EquipPage : UIPage {
	public EquipIntelationItem detailItemPrefab;
	public GridLayoutGroup grid;
	public ScrollRect scrollRect;
	public GameObject closeBtn;

	public GameObject leftCon;
	public GameObject leftBtn;
	public GameObject rightCon;
	public GameObject rightBtn;

	public DictHeroHero.Model heroModel{
		get{
			return DictDataManager.Instance.dictHeroHero.GetModel(heroId);
		}
	}
	public GrowHero growHero{
		get{
			return GrowFun.Ins.growFullPlayer.GetGrowHero(heroModel.id);
		}
	}

	public int currentPageIndex;
	public int maxPageIndex;
	public int everyCountByPage = 20;

	public UIItemPoolCtrl<EquipIntelationItem> pool = new UIItemPoolCtrl<EquipIntelationItem>();

	public List<GrowEquip> growEquips = new List<GrowEquip>();

	public string heroId;
	public int equipPos;
	public bool magic;
	/// <summary>
	/// Runs once, so the button delegates are attached only once. Each later open reuses them.
	/// </summary>
	public override void DoLoad ()
	{
		detailItemPrefab.gameObject.SetActive (false);
		UGUIEventListener.Get (closeBtn).onClick = delegate(GameObject arg0) {
			Close ();
		};
		UGUIEventListener.Get (leftBtn).onClick = delegate(GameObject go) {


			if (currentPageIndex > 0) {
				currentPageIndex--;
				FreshPage ();
			}
			;
		};
		UGUIEventListener.Get (rightBtn).onClick = delegate(GameObject go) {


			if (currentPageIndex < maxPageIndex) {
				currentPageIndex++;
				FreshPage ();
			}
			;
		};
	}

	protected override void DoClose ()
	{
		ClearItems ();
	}

	protected override void DoOpen ()
	{
		heroId = GetOptionValue ("heroId");
		equipPos = int.Parse(GetOptionValue ("equipPos"));
		magic = GetBoolOptionValue ("magic", false);

		string equipType = string.Empty;
		if (magic) {
			// With magic set, equipPos is moved 7 places along the enum. For example, equipPos 2
			// becomes enum value 9, and that value's name is the key into classTypeEquips.
			equipType = ((DictEquipEquipTypeEnum)(7 + equipPos)).ToString();
		}else{
			equipType = ((DictEquipEquipTypeEnum)equipPos).ToString();
		}

		growEquips.Clear ();
		foreach (GrowEquip ge in GrowFun.Ins.growFullPlayer.classTypeEquips[equipType]) {
			// Skips equipment whose heroUid is above zero, which is equipment already held by a
			// hero.
			if (ge.instEquip.heroUid > 0) {
				continue;
			}
			// Weapons are kept only when their sub type is in this hero's weapon_type. Other
			// equipment types skip this check.
			if (ge.modelData.equip_type == DictEquipEquipTypeEnum.weapon.ToString() && !heroModel.weapon_type.Contains(ge.modelData.equip_sub_type)) {
				continue;
			}
			growEquips.Add (ge);
		}
		// Integer division gives the last page index. 20 items gives 19/20 = 0, one page. 21 items
		// gives 1, two pages. An empty list gives -1/20, which C# truncates to 0, so
		// currentPageIndex 0 equals maxPageIndex and both arrows hide.
		maxPageIndex = (growEquips.Count - 1) / everyCountByPage;
		currentPageIndex = 0;
		FreshPage ();
	}

	private void ClearItems(){
		foreach(var item in pool.items){
			// Each item's data is cleared before the pool hides it, so reused items start empty.
			item.ClearData ();
		}
		pool.Hide ();
	}

	public void FreshPage(){
		ClearItems ();

		int startIndex = currentPageIndex * everyCountByPage;
		int itemCount = 0;
		// The loop stops at the page size or at the end of the list. The last page can therefore
		// hold fewer than everyCountByPage items.
		for (int i = startIndex; i < startIndex + everyCountByPage && i < growEquips.Count; i++) {
			EquipIntelationItem item = pool.GetTaskItem (grid, detailItemPrefab);
			item.Show ();

			item.SetEquipPage (this);
			item.ShowEquip(growEquips[i]);
			itemCount++;
		}

		var rectTrans = grid.GetComponent<RectTransform> ();
		// Height is one cell plus spacing per item shown, so the grid is sized as a single column.
		rectTrans.sizeDelta = new Vector2(rectTrans.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * itemCount);
		rectTrans.anchoredPosition = new Vector2 (0, 0);

		scrollRect.StopMovement ();

		if (currentPageIndex == 0) {
			leftCon.SetActive (false);
		} else {
			leftCon.SetActive (true);
		}
		if (currentPageIndex == maxPageIndex) {
			rightCon.SetActive (false);
		} else {
			rightCon.SetActive (true);
		}
	}
}
