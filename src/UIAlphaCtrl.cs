/*
 * Shows and hides a UI part by its CanvasGroup's alpha, so it keeps running while hidden.
 */
using UnityEngine;

public class UIAlphaCtrl : MonoBehaviour
{
	public void Show()
	{
		gameObject.AddMissingComponent<CanvasGroup>().alpha = 1f;
	}

	public void Hide()
	{
		gameObject.AddMissingComponent<CanvasGroup>().alpha = 0f;
	}
}
