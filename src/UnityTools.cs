/*
 * Parenting helpers for made or pooled UI objects.
 */
using UnityEngine;

public static class UnityTools
{
	/// <summary>Puts child under parent at its centre, unrotated and at scale 1.</summary>
	public static void SetCenterParent(this Transform child, Transform parent)
	{
		child.SetParent(parent);
		child.localPosition = Vector3.zero;
		child.localRotation = Quaternion.identity;
		child.localScale = Vector3.one;
	}

	/// <summary>Puts child under parent centred, covering the parent.</summary>
	public static void SetFullScreenParent(Transform child, Transform parent)
	{
		SetCenterParent(child, parent);
		RectTransform rect = child as RectTransform;
		if (rect != null)
		{
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.sizeDelta = Vector2.zero;
		}
	}

	/// <summary>Puts child under parent keeping its local position, rotation and scale.</summary>
	public static void SetParent(Transform child, Transform parent)
	{
		Vector3 position = child.localPosition;
		Quaternion rotation = child.localRotation;
		Vector3 scale = child.localScale;
		child.SetParent(parent);
		child.localPosition = position;
		child.localRotation = rotation;
		child.localScale = scale;
	}
}
