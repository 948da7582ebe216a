/*
 * Pairs a button with the red tip dot that pages show or hide.
 */
using UnityEngine;

public class RedTipBtn : MonoBehaviour {
    public GameObject redTip;
}
