using System.Collections;
using System.Collections.Generic;
using DotEngine;
using DotEngine.Encrypt;
using DotEngine.Event;
using DotEngine.IO.Xml;
using DotEngine.Log;
using DotEngine.Math;
using DotEngine.Pool;
using DotEngine.Threading.MainThread;
using UnityEngine;
using MILAREL.BaseSystem;
using MILAREL.Common;
using MILAREL.Data;
using MILAREL.Mall;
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
