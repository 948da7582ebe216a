/*
 * Builds one DropHeroItem slot per entry of the player's hero array, using the entry's index as
 * the slot position. It turns each slot's drag events into hero-id callbacks for the page that
 * owns it. FreshUI hides the pool and rebuilds every slot from the current array. Calling it after
 * the array changes therefore shows the new order.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class HeroPosCtrl : MonoBehaviour
{
    public DropHeroItem prefab;
    public GridLayoutGroup grid;
    public Action<DropHeroItem> onDrop;
    public Action<string, Vector2> onDrag;
    public Action<string, Vector2> onPointerDown;
    public Action<string> onPointerUp;

    public UIItemPoolCtrl<DropHeroItem> pool = new UIItemPoolCtrl<DropHeroItem>();

    private void Awake()
    {
        prefab.gameObject.SetActive(false);
    }

    public void DoOpen(){
        FreshUI();
    }

    public void FreshUI(){
        ClearUI();
        var playerHeroArrays = Grow.GrowFun.Ins.GetPlayerHeroArrays();
        // An empty entry still gets a slot, so slot index i always matches array index i.
        for (int i = 0; i < playerHeroArrays.Count; i++)
        {
            DropHeroItem item = pool.GetTaskItem(grid, prefab);
            item.SetHero(playerHeroArrays[i], i);
            // The handlers are set again on every refresh because pooled items are reused from
            // earlier builds.
            item.onDrop = OnDrop;
            item.onDrag = OnDrag;
            item.onPointerDown = OnPointerDown;
            item.onPointerUp = OnPointerUp;
        }
    }
    private void ClearUI()
    {
        pool.Hide();
    }

    public void DoClose()
    {
        ClearUI();
    }

    private void OnDrop(DragAndDropComponent obj)
    {
        if (onDrop != null)
        {
            onDrop(obj as DropHeroItem);
        }
    }

    private void OnDrag(DragAndDropComponent obj, Vector2 pos)
    {
        if (onDrag != null)
        {
            // The page gets the slot's heroId, which is empty for an empty slot, along with the
            // pointer position.
            onDrag((obj as DropHeroItem).heroId, pos);
        }
    }

    private void OnPointerDown(DragAndDropComponent obj, Vector2 pos)
    {
        if (onPointerDown != null)
        {
            onPointerDown((obj as DropHeroItem).heroId, pos);
        }
    }

    private void OnPointerUp(DragAndDropComponent obj)
    {
        if (onPointerUp != null)
        {
            onPointerUp((obj as DropHeroItem).heroId);
        }
    }
}
