/*
 * Hides the mask on every enable and shows it only after waitTime seconds (one by default), using
 * a coroutine that restarts on each enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;

/// <summary>
/// 网络遮罩，1秒后显示防止玩家误操作以外点击事件
/// </summary>
public class NetMask : UIPart
{
    public GameObject mask;

    public float waitTime = 1.0f;

    public void OnEnable()
    {
        mask.SetActive(false);
        StartCoroutine(_DelayShowMask());
    }

    IEnumerator _DelayShowMask()
    {
        yield return new WaitForSeconds(waitTime);
        mask.SetActive(true);
    }
}
