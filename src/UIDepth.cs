/*
 * Applies a fixed sorting order once, at Start, either to a Canvas or to every child Renderer.
 */
using UnityEngine;
/// <summary>
/// UI，粒子等物体层级控制
/// </summary>
public class UIDepth : MonoBehaviour {
    
    /// <summary>
    /// 层级
    /// </summary>
    public int order;

    public bool isUI = true;

    private void Start()
    {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }
            // Override sorting makes this canvas sort by its own order instead of its parent
            // canvas's order.
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (var r in renderers)
            {
                r.sortingOrder = order;
            }
        }

    }
}
