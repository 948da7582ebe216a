/*
 * Holds screen size fields and a 640 by 1136 reference size; Awake does nothing.
 */
using UnityEngine;

public class IphoneXAdust : MonoBehaviour
{
    public float width;//屏幕宽度
    public float height;//屏幕高度
    public const float standWidth = 640;//标准屏幕宽度
    public const float standHeight = 1136;//标准屏幕高度

    void Awake()
    {
    }
}
