/*
 * Outline drawn around a Text's letters in effectColor.
 */
using UnityEngine;

public class UITextOutline : MonoBehaviour
{
	public Color effectColor = Color.black;
}
