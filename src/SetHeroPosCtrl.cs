/*
 * Builds exactly six DropHeroItem slots in the grid on every FreshUI. The first openSize slots
 * show hero ids and forward drag events, and the rest are masked with no callbacks. The private
 * handlers cast each DragAndDropComponent to DropHeroItem and pass it or its heroId to the public
 * actions set by the owning page.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SetHeroPosCtrl : MonoBehaviour
{
    public DropHeroItem prefab;
    public GridLayoutGroup grid;

    public Action<DropHeroItem> onDrop;
    /// <summary>
    /// SetOpenSize must be called before FreshUI. Values above 6 still produce only six slots.
    /// </summary>
    private int openSize;

    public Action<string, Vector2> onDrag;
    public Action<string, Vector2> onPointerDown;
    public Action<string> onPointerUp;
    public UIItemPoolCtrl<DropHeroItem> pool = new UIItemPoolCtrl<DropHeroItem>();

    void Awake()
    {
        prefab.gameObject.SetActive(false);
    }

    public void SetOpenSize(int _openSize)
    {
        openSize = _openSize;
    }

    public void FreshUI(string[] fomationList)
    {
        // Rebuilding starts from a hidden pool on every call, so slot i is always pool item i.
        ClearUI();
        for (int i = 0; i < 6; i++)
        {
            var drop = pool.GetTaskItem(grid, prefab);
            if (i < openSize)
            {
                // A short list leaves open slots empty. With openSize 4 and ["a","b"], slots 0 and
                // 1 show heroes, 2 and 3 are empty, and 4 and 5 are masked.
                if (fomationList.Length > i)
                {
                    drop.SetHero(fomationList[i], i);
                }
                else
                {
                    drop.SetHero(string.Empty, i);
                }
                drop.onDrop = OnDrop;
                drop.onDrag = OnDrag;
                drop.onPointerDown = OnPointerDown;
                drop.onPointerUp = OnPointerUp;
            }
            else
            {
                drop.Mask();
                // This clears callbacks that a reused pool item may still carry from an earlier
                // call with a larger openSize.
                drop.onDrop = null;
                drop.onDrag = null;
                drop.onPointerDown = null;
                drop.onPointerUp = null;
            }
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
            // The "as" cast yields null if the component is not a DropHeroItem.
            onDrop(obj as DropHeroItem);
        }
    }

    private void OnDrag(DragAndDropComponent obj, Vector2 pos)
    {
        if (onDrag != null)
        {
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
