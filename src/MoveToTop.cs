/*
 * Move waits half a second, then tweens this object's local Y to 668 over one second at constant
 * speed.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class MoveToTop : MonoBehaviour
{
    public void Move()
    {
        StartCoroutine(_DelayMove(0.5f));
    }

    IEnumerator _DelayMove(float delay)
    {
        yield return new WaitForSeconds(delay);
         var tweener = gameObject.transform.DOLocalMoveY(668, 1f);
         tweener.SetEase(Ease.Linear);
    }
}
