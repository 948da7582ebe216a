/*
 * Slides a panel in from the right. Move parks the root one UI width to the right of its anchor,
 * then waits out the delay, which is skipped when zero or less, and tweens anchored x back to 0
 * over the duration.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using MILAREL.UI;

public class MoveRoot : MonoBehaviour
{
    public RectTransform moveRoot;

    public void Move(float delay,float duration)
    {
        OutScreent();
        RunCoroutine.Run(Move0(delay, duration));
    }

    IEnumerator Move0(float delay,float duration)
    {
        if (delay>0)
        {
            yield return new WaitForSeconds(delay);
        }

        moveRoot.DOAnchorPosX(0, duration);
    }

    public void OutScreent()
    {
        moveRoot.anchoredPosition = new Vector2(UIManager.Instance.GetUIWidth(), 0);
    }
}
