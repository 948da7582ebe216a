/*
 * Extension helpers for UI images and grid layouts.
 */
using UnityEngine;
using UnityEngine.UI;
public static class ShortcutExtensions
{
    /// <summary>
    /// The atlas name is the image's current main texture name, so the image must already show a
    /// sprite from the wanted atlas.
    /// </summary>
    public static void SetSpriteName(this Image target,string spriteName)
    {
        string textureName = target.mainTexture.name;
        target.sprite = SpritePackerManager.Instance.GetSprite(textureName, spriteName);
    }

    /// <summary>
    /// Sets the width when xory is true, otherwise the height, to count times cell size plus
    /// spacing: 3 cells of 100 with spacing 10 give 330.
    /// </summary>
    public static void SetGridAdaption(this GridLayoutGroup grid,int count,bool xory)
    {
        if (xory)
        {
           var rectWidth = grid.GetComponent<RectTransform>();
           rectWidth.sizeDelta = new Vector2(count*(grid.spacing.x+grid.cellSize.x), rectWidth.sizeDelta.y);
        }
        else
        {
            var rectWidth = grid.GetComponent<RectTransform>();
            rectWidth.sizeDelta = new Vector2(rectWidth.sizeDelta.x, count * (grid.cellSize.y + grid.spacing.y));
        }
    }
}
