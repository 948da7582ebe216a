/*
 * Everything that pops up over the pages: message boxes (UIMessageBox), floating messages
 * (PopMessage), effects, the guide's mask and next-step page, the reward page, the notice web page
 * (LoginWeb) and the rolling tip. Boxes and messages live under the manager's object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace MILAREL.UI
{
	public class UIBoxManager : MonoBehaviour
	{
		const float EffectTime = 2f;
		const float TipTime = 6f;
		const float MulityPopSpace = 0.3f;

		static UIBoxManager instance;

		public static UIBoxManager Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("UIBoxManager");
					go.AddComponent<Canvas>();
					instance = go.AddComponent<UIBoxManager>();
				}
				return instance;
			}
		}

		GameObject tip;

		public static void Release()
		{
			if (instance == null)
				return;
			Destroy(instance.gameObject);
			instance = null;
		}

		internal GameObject Create(string prefabPath, Transform parent)
		{
			GameObject prefab = Resources.Load<GameObject>(prefabPath);
			if (prefab == null)
			{
				Debug.LogError("No prefab " + prefabPath);
				return null;
			}
			GameObject go = Instantiate(prefab);
			go.name = prefab.name;
			go.transform.SetCenterParent(parent);
			return go;
		}

		void CreateBox(string content, string[] labels, bool showClose, Action<int> onChoose)
		{
			GameObject go = Create("ui/box/UIMessageBox", transform);
			if (go != null)
				go.GetComponent<UIMessageBox>().Show(content, labels, showClose, onChoose);
		}

		/// <summary>One button labelled btnText; the callback gets true.</summary>
		public void CreatOneButtonBox(string btnText, string content, Action<bool> callBack)
		{
			CreateBox(content, new string[] { btnText }, false, choice => { if (callBack != null) callBack(true); });
		}

		public void CreatYesAndNoBox(string content, Action<bool> callBack)
		{
			CreatYesAndNoBox("确定", "取消", content, callBack, false);
		}

		public void CreatYesAndNoBox(string yesText, string noText, string content, Action<bool> callBack)
		{
			CreatYesAndNoBox(yesText, noText, content, callBack, false);
		}

		/// <summary>The callback gets true for yes, false for no; showClose adds a close button that answers nothing.</summary>
		public void CreatYesAndNoBox(string yesText, string noText, string content, Action<bool> callBack, bool showClose)
		{
			CreateBox(content, new string[] { yesText, noText }, showClose, choice => { if (callBack != null) callBack(choice == 0); });
		}

		/// <summary>The callback gets the index (0-2) of the chosen button.</summary>
		public void CreatThreeBox(string text0, string text1, string text2, string content, Action<int> callBack)
		{
			CreateBox(content, new string[] { text0, text1, text2 }, false, callBack);
		}

		/// <summary>Yes goes to the ruby recharge page.</summary>
		public void CreatYesAndNoBoxBuyRuby(string content)
		{
			CreatYesAndNoBox(content, yes =>
			{
				if (yes)
					UIPageManager.Instance.OpenPage("RechargeRubyPage", string.Empty);
			});
		}

		/// <summary>A message that floats up and goes away (PopMessage); it is also logged.</summary>
		public void CreatePopMessage(string message)
		{
			Debug.Log("[PopMessage] " + message);
			GameObject go = Create("ui/component/PopMessage", transform);
			if (go != null)
				go.GetComponent<PopMessage>().label.text = message;
		}

		/// <summary>One floating message per non-empty line, one after another.</summary>
		public void CreateMulityPopMessage(StringBuilder sb)
		{
			CreateMulityPopMessage(sb.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
		}

		public void CreateMulityPopMessage(string[] messages)
		{
			StartCoroutine(PopMessages(messages));
		}

		IEnumerator PopMessages(string[] messages)
		{
			for (int i = 0; i < messages.Length; i++)
			{
				if (i > 0)
					yield return new WaitForSeconds(MulityPopSpace);
				CreatePopMessage(messages[i]);
			}
		}

		/// <summary>A short effect over the pages.</summary>
		public void CreatePopUIParticle(string effectPath)
		{
			CreateUIParticle(effectPath, transform);
		}

		/// <summary>A short effect on parent.</summary>
		public void CreateUIParticle(string effectPath, Transform parent)
		{
			GameObject go = Create(effectPath, parent);
			if (go != null)
				Destroy(go, EffectTime);
		}

		/// <summary>The guide's black mask over everything for time seconds; type is its fade (in or out), which only shows on a real screen.</summary>
		public void CreatMaskPanel(int type, float time)
		{
			GameObject mask = new GameObject("MaskPanel");
			mask.AddComponent<Image>().color = Color.black;
			mask.transform.SetCenterParent(transform);
			Destroy(mask, time);
		}

		/// <summary>Opens (show) or closes the guide's next-step page.</summary>
		public void CreatGudeNextPage(bool show)
		{
			if (show)
			{
				UIPageManager.Instance.OpenPage("UIGuideNextStepPage", string.Empty);
				return;
			}
			UIPage page = UIPageManager.Instance.GetPage<UIGuideNextStepPage>();
			if (page != null)
				page.Close();
		}

		public void CreatRewardPage(List<Drop> drops)
		{
			RewardPage page = UIPageManager.Instance.OpenPage("RewardPage", string.Empty) as RewardPage;
			if (page != null)
				page.ShowRewards(drops);
		}

		public void ShowRewardPage(Vector3 position, List<Drop> drops)
		{
			RewardPage page = UIPageManager.Instance.OpenPage("RewardPage", string.Empty, position) as RewardPage;
			if (page != null)
				page.ShowRewards(drops);
		}

		/// <summary>Shows the notice web page at url (nothing when there is no url).</summary>
		public void OpenGongGao(string url)
		{
			if (string.IsNullOrEmpty(url))
				return;
			GameObject go = Create("ui/component/LoginWeb", transform);
			if (go != null)
				go.GetComponent<LoginWeb>().Show(url);
		}

		/// <summary>True while a rolling tip is on screen.</summary>
		public bool IsShowTip()
		{
			return tip != null;
		}

		/// <summary>Shows title as the rolling tip for a few seconds, replacing the one on screen.</summary>
		public void ShowTips(string title)
		{
			if (tip != null)
				Destroy(tip);
			tip = new GameObject("TipsMessage");
			tip.AddComponent<Text>().text = title;
			tip.transform.SetCenterParent(transform);
			Destroy(tip, TipTime);
		}
	}
}
