/*
 * Static wrappers over Unity's unscaled time and frame delta, unaffected by Time.timeScale changes
 * such as pausing.
 */
using UnityEngine;using System.Collections;

/// <summary>
/// 获取真实时间
/// </summary>
public class RealTime : MonoBehaviour{

    public static float time{
        get{
            return Time.unscaledTime;
        }
    }

    public static float deltaTime
    {
        get
        {
            return Time.unscaledDeltaTime;
        }
    }
}
