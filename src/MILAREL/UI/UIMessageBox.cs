/*
 * A message box made by UIBoxManager from the prefab "ui/box/UIMessageBox": the content text and up
 * to three buttons, each a Text carrying its own label (yesBtn = choice 0, noBtn = choice 1,
 * thirdBtn = choice 2), plus an optional closeBtn that dismisses the box without a choice. A click
 * removes the box and then reports the choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace MILAREL.UI
{
	public class UIMessageBox : UIPart
	{
		public Text content;
		public Text yesBtn;
		public Text noBtn;
		public Text thirdBtn;
		public Text closeBtn;

		Action<int> onChoose;

		/// <summary>labels gives the button texts in choice order; buttons beyond them are hidden.</summary>
		public void Show(string text, string[] labels, bool showClose, Action<int> onChoose)
		{
			this.onChoose = onChoose;
			content.text = text;
			SetButton(yesBtn, labels, 0);
			SetButton(noBtn, labels, 1);
			SetButton(thirdBtn, labels, 2);
			closeBtn.gameObject.SetActive(showClose);
			UGUIEventListener.Get(closeBtn.gameObject).onClick = go => Remove();
		}

		void SetButton(Text button, string[] labels, int choice)
		{
			bool used = choice < labels.Length;
			button.gameObject.SetActive(used);
			if (!used)
				return;
			button.text = labels[choice];
			UGUIEventListener.Get(button.gameObject).onClick = go =>
			{
				Remove();
				if (onChoose != null)
					onChoose(choice);
			};
		}

		void Remove()
		{
			gameObject.SetActive(false);
			Destroy(gameObject);
		}
	}
}
