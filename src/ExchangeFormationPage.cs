/*
 * Lets the player rearrange the formation by dragging hero pictures between the slots built by
 * HeroPosCtrl. Pointer down records selectHeroId, hides that hero's slot picture and shows the
 * floating selectHero picture at the pointer. Drag moves the floating picture, and pointer up
 * hides it and shows the slot picture again. A drop onto a slot swaps heroes in the player's hero
 * array, saves the array and rebuilds the slots. selectHeroId is the state that ties pointer down
 * to the later drop.
 */
using UnityEngine;
using MILAREL.UI;
using Grow;

public class ExchangeFormationPage : UIPage {
    public HeroPosCtrl posCtrl;
    public CommonModelComponent selectHero;
    public string selectHeroId;

    public override void DoLoad ()
	{
        // DoLoad runs once, so the handlers are attached to posCtrl only once.
        posCtrl.onPointerDown = OnPointerDown;
        posCtrl.onPointerUp = OnPointerUp;
        posCtrl.onDrag = OnDrag;
        posCtrl.onDrop = OnDrop;
    }

    void OnPressUpDown(bool up_down){

    }

	protected override void DoOpen ()
	{
        selectHero.gameObject.SetActive(false);
        // Clears any selection left over from an earlier open, so a drop before the next pointer
        // down is ignored.
        selectHeroId = string.Empty;
        posCtrl.DoOpen();
    }

	protected override void DoClose ()
	{
        posCtrl.DoClose();
	}

    public void OnPointerClick(string heroId)
    {
    }

    public void OnDrag(string heroId, Vector2 pos)
    {
        selectHero.GetComponent<RectTransform>().anchoredPosition = pos;
    }

    public void OnPointerDown(string heroId, Vector2 pos)
    {
        selectHeroId = heroId;
        if (string.IsNullOrEmpty(heroId))
        {
            // Pressing an empty slot leaves selectHeroId empty, which makes OnDrop return without
            // changes.
            return;
        }
        for (int i = 0; i < posCtrl.pool.items.Count; i++)
        {
            if (posCtrl.pool.items[i].heroId == selectHeroId)
            {
                posCtrl.pool.items[i].HideHero();
            }
        }
        selectHero.gameObject.SetActive(true);
        DictHeroHero.Model heroModel = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        selectHero.SetHeroPic(heroModel);
        selectHero.GetComponent<RectTransform>().anchoredPosition = pos;
    }

    public void OnPointerUp(string heroId)
    {
        selectHero.gameObject.SetActive(false);

        if (string.IsNullOrEmpty(heroId))
        {
            return;
        }
        // Matches on selectHeroId, the id recorded at pointer down, rather than on the id passed
        // in.
        for (int i = 0; i < posCtrl.pool.items.Count; i++)
        {
            if (posCtrl.pool.items[i].heroId == selectHeroId)
            {
                posCtrl.pool.items[i].ShowHero();
            }
        }
    }

    /// <summary>
    /// Swaps the dragged hero into the target slot. With the array [A, B, ""], dragging A onto
    /// index 2 gives ["", B, A]. If the dragged hero is in no slot, selectPos stays -1 and only the
    /// target slot is overwritten.
    /// </summary>
    private void OnDrop(DropHeroItem obj)
    {
        if (string.IsNullOrEmpty(selectHeroId)){
            return;
        }
        int selectPos = -1;
        int targetPos = obj.posIndex;
        // When the same id appears in more than one slot, the last matching index wins.
        for (int i = 0; i < posCtrl.pool.items.Count; i++)
        {
            if (posCtrl.pool.items[i].heroId == selectHeroId)
            {
                selectPos = i;
            }
        }
        var playerHeroArrays = GrowFun.Ins.GetPlayerHeroArrays();
        if (selectPos >= 0)
        {
            playerHeroArrays[selectPos] = playerHeroArrays[targetPos];
        }
        playerHeroArrays[targetPos] = selectHeroId;
        // The changed array is written back before FreshUI, because FreshUI rebuilds every slot
        // from GetPlayerHeroArrays.
        GrowFun.Ins.SetPlayerHeroArrays(playerHeroArrays);
        posCtrl.FreshUI();
    }
}
