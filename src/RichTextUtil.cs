/*
 * Rich-text markup for UI texts: colouring by colour or by item quality, and bold.
 */
using UnityEngine;

public static class RichTextUtil
{
	/// <summary>Quality 1 white, 2 green, 3 blue, 4 purple, 5 orange, 6 and up red.</summary>
	static readonly string[] QualityColors = { "ffffff", "ffffff", "4cd94c", "4099ff", "c040ff", "ff9a1f", "ff3030" };

	public static string AddColor(string text, int qulity)
	{
		int i = Mathf.Clamp(qulity, 0, QualityColors.Length - 1);
		return AddColor(text, QualityColors[i]);
	}

	public static string AddColor(string text, Color color)
	{
		return AddColor(text, ColorUtility.ToHtmlStringRGB(color));
	}

	/// <summary>htmlColor is a hex colour, with or without the leading '#'.</summary>
	public static string AddColor(string text, string htmlColor)
	{
		return "<color=#" + htmlColor.TrimStart('#') + ">" + text + "</color>";
	}

	public static string Blom(string text)
	{
		return "<b>" + text + "</b>";
	}
}
