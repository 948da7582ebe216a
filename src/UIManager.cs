/*
 * The UI's layers and size. Each layer is a root object under "UIManager", made on first use; a
 * layer's canvases sort above the layers before it. The UI is laid out on a 1080 wide reference
 * and as tall as the screen's shape gives.
 */
using System.Collections.Generic;
using UnityEngine;

public enum UILayerEnum
{
	GUIDER,
}

public class UIManager
{
	const float ReferenceWidth = 1080f;
	const int LayerOrderSpace = 1000;

	static UIManager instance;

	public static UIManager Instance
	{
		get { return instance ?? (instance = new UIManager()); }
	}

	GameObject root;
	readonly Dictionary<UILayerEnum, Transform> layers = new Dictionary<UILayerEnum, Transform>();

	public Transform GetLayerRoot(UILayerEnum layer)
	{
		Transform t;
		if (layers.TryGetValue(layer, out t) && t != null)
			return t;
		if (root == null)
			root = new GameObject("UIManager");
		GameObject go = new GameObject(layer.ToString());
		go.transform.SetCenterParent(root.transform);
		layers[layer] = go.transform;
		return go.transform;
	}

	/// <summary>Sorts canvas in layer, order places it within the layer.</summary>
	public void SetCanvasLayer(Canvas canvas, UILayerEnum layer, int order)
	{
		canvas.overrideSorting = true;
		canvas.sortingOrder = ((int)layer + 1) * LayerOrderSpace + order;
	}

	public float GetUIWidth()
	{
		return ReferenceWidth;
	}

	public float GetUIHeight()
	{
		return ReferenceWidth * Screen.height / Screen.width;
	}

	public void Release()
	{
		if (root != null)
			Object.Destroy(root);
		root = null;
		layers.Clear();
	}
}
