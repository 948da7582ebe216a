/*
 * The game's text colours besides Unity's named ones.
 */
using UnityEngine;

public static class ColorUtil
{
	public static readonly Color Color_Green = new Color(0.30f, 0.85f, 0.30f);
	public static readonly Color Color_Blue = new Color(0.25f, 0.60f, 1f);
	public static readonly Color Color_Gold = new Color(1f, 0.80f, 0.20f);
}
