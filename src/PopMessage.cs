/*
 * Start waits one second, then floats the object to local Y 668 over one second and destroys it
 * after that same second, as the tween ends.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using MILAREL.UI;

[XLua.LuaCallCSharp]
public class PopMessage : UIPart
{
    public UnityEngine.UI.Text label;

    void Start()
    {
        StartCoroutine(_DelayMove(1));
    }

    IEnumerator _DelayMove(float delay)
    {
        yield return new WaitForSeconds(delay);
        GameObject.Destroy(this.gameObject, 1);
        var tweener = gameObject.GetComponent<RectTransform>().DOLocalMoveY(668, 1f);
        tweener.SetEase(Ease.Linear);
    }
}
