/*
 * Shows one bag slot as an equipment, a good or a hero: each Init method resets the slot, stores
 * one id, then fills the model, name, count and stars from the player's data. The ge, gg and gh
 * properties look their record up on every read, so FreshUI can redraw from the stored id after
 * the data changes. Pointer down, up and click pass the component itself to the callbacks given in
 * SetCallBack. The selection highlight is a child object named "selected" that Selected and
 * UnSelect switch on and off.
 */
using System;
using Grow;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BagItemComponent : UIItemPool, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	public CommonModelComponent commonModelComponent;	
	public Text equipGongmingLev;
	public Text equipBaoshiCount;
	public Text itemName;
	public Text goodNum;
	public StarComponent starComponent;
	public GameObject equipedMask;
	/// <summary>
	/// Set only by InitEquip and reset to -1 by ResetUIData, so at most one of equipUid, goodId and
	/// heroId holds a real value at a time.
	/// </summary>
	public long equipUid
	{
		get;
		private set;
	}
	public GrowEquip ge
	{
		get
		{
			return GrowFun.Ins.growFullPlayer.GetGrowEquipByUid(this.equipUid);
		}
	}
	public string goodId
	{
		get;
		private set;
	}
	public GrowGood gg
	{
		get
		{
			return GrowFun.Ins.growFullPlayer.GetGrowGood(this.goodId);
		}
	}
	public string heroId
	{
		get;
		private set;
	}
	public GrowHero gh
	{
		get
		{
			return GrowFun.Ins.growFullPlayer.GetGrowHero(this.heroId);
		}
	}
	private Action<BagItemComponent> onClick;
	private Action<BagItemComponent> onEnter;
	private Action<BagItemComponent> onExit;
	/// <summary>
	/// Press and release go to the enter and exit callbacks; each is skipped when not set.
	/// </summary>
	public void OnPointerDown(PointerEventData eventData)
	{
		if (this.onEnter != null)
		{
			this.onEnter(this);
		}
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		if (this.onExit != null)
		{
			this.onExit(this);
		}
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		if (this.onClick != null)
		{
			this.onClick(this);
		}
	}
	/// <summary>
	/// Resets the display and ids and drops all three callbacks, so no old handler fires until
	/// SetCallBack is called again.
	/// </summary>
	public void Clear()
	{
		this.ResetUIData();
		this.onClick = null;
		this.onEnter = null;
		this.onExit = null;
	}
	private void ResetUIData()
	{
		if (this.equipedMask != null)
		{
			this.equipedMask.SetActive(false);
		}
		if (this.equipGongmingLev != null)
		{
			this.equipGongmingLev.text = string.Empty;
		}
		if (this.equipBaoshiCount != null)
		{
			this.equipBaoshiCount.text = string.Empty;
		}
		this.starComponent.ClearStars();
		this.equipUid = -1L;
		this.goodId = string.Empty;
		this.heroId = string.Empty;
		// Resetting also removes the selection highlight.
		this.UnSelect();
	}
	public void InitEquip(long equipUid)
	{
		this.ResetUIData();
		this.equipUid = equipUid;
		this.commonModelComponent.SetOut(this.ge.modelData);
		this.itemName.text = this.ge.modelData.name;
		this.goodNum.text = string.Empty;
		this.starComponent.FreshStars(this.ge.instEquip.starLev);
		// The mask marks equipment already worn by a hero, which is the case when heroUid is
		// positive.
		if (this.ge.instEquip.heroUid > 0L && this.equipedMask != null)
		{
			this.equipedMask.SetActive(true);
		}
		if (this.equipGongmingLev != null)
		{
			this.equipGongmingLev.text = string.Empty;
			this.equipGongmingLev.color = Color.white;
		}
		if (this.equipBaoshiCount != null)
		{
			this.equipBaoshiCount.text = "+" + this.ge.GetBaoshiLevs();
			this.equipBaoshiCount.color = Color.white;
		}
	}
	public void InitGood(string goodId)
	{
		this.ResetUIData();
		this.goodId = goodId;
		this.commonModelComponent.SetOut(this.gg.modelData);
		this.itemName.text = this.gg.modelData.good_name;
		this.goodNum.text = "X" + this.gg.instGood.goodNum;
		// Goods have no star level, so the star row is refreshed with zero.
		this.starComponent.FreshStars(0);
	}
	public void InitHero(string heroId)
	{
		this.ResetUIData();
		this.heroId = heroId;
		this.commonModelComponent.SetOut(this.gh.modelData);
		this.itemName.text = this.gh.modelData.name;
		this.goodNum.text = string.Empty;
		this.starComponent.FreshStars(this.gh.instHero.starLev);
	}
	public void FreshUI()
	{
		// Equipment is tried first, then goods, then heroes; the first lookup that returns a
		// record decides which Init runs again with its stored id, and a slot with none of them
		// only logs an error.
		if (this.ge != null)
		{
			this.InitEquip(this.equipUid);
		}
		else if (this.gg != null)
		{
			this.InitGood(this.goodId);
		}
		else if (this.gh != null)
		{
			this.InitHero(this.heroId);
		}
		else
		{
			Debug.LogError("not well");
		}
	}
	public void SetCallBack(Action<BagItemComponent> _onClick, Action<BagItemComponent> _onEnter, Action<BagItemComponent> _onExit)
	{
		this.onClick = _onClick;
		this.onEnter = _onEnter;
		this.onExit = _onExit;
	}
	internal virtual void Selected()
	{
		Transform transform = base.transform.Find("selected");
		if (transform != null)
		{
			transform.gameObject.SetActive(true);
		}
	}
	internal virtual void UnSelect()
	{
		Transform transform = base.transform.Find("selected");
		if (transform != null)
		{
			transform.gameObject.SetActive(false);
		}
	}
}
