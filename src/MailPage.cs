/*
 * Lists the player's mails in a grid, one pooled MailItem each, and opens a detail page when one
 * is clicked. MailPage rebuilds the whole list when it opens and whenever a page covering it is
 * removed. Clicking an unread mail first sends a read update to the server and opens the detail
 * only if that succeeds; other mails open at once.
 */
using System;
using System.Collections.Generic;
using Com.Communication;
using Grow;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MailItem : UIItemPool
{	
	public Text title;
	public Text detail;
	public GameObject btn;
	public Text btnText;
	private Action<MailItem> onClick;
	public GrowMail instData;
	public void Init(GrowMail value, Action<MailItem> onClick)
	{
		this.instData = value;
		this.onClick = onClick;
		this.detail.text = value.instMail.detail;
		this.title.text = value.instMail.title;
		// The button label depends on the mail state: 0, 1 and 2 each get their own text, and any
		// other value gets a fallback label.
		if (value.instMail.state == 0)
		{
			this.btnText.text = "阅读";
		}
		else if (value.instMail.state == 1)
		{
			this.btnText.text = "再次查看";
		}
		else if (value.instMail.state == 2)
		{
			this.btnText.text = "百看不厌";
		}
		else
		{
			this.btnText.text = "异常";
		}
		UGUIEventListener.Get(this.btn).onClick = delegate(GameObject go)
		{
			if (this.onClick != null)
			{
				this.onClick(this);
			}
		};
	}
}
public class MailPage : UIPage
{
	private UIItemPoolCtrl<MailItem> pool = new UIItemPoolCtrl<MailItem>();
	public MailItem mailItem;
	public GridLayoutGroup grid;
	private void Awake()
	{
		// The serialized item is only a template for the pool, so it stays hidden.
		this.mailItem.gameObject.SetActive(false);
	}
	protected override void DoOpen()
	{
		this.InitUI();
	}
	protected override void DoOnCoverPageRemove(UIPage coverPage)
	{
		this.InitUI();
	}
	private void ClearUI()
	{
		this.pool.Hide();
	}
	private void InitUI()
	{
		this.ClearUI();
		foreach (KeyValuePair<long, GrowMail> current in GrowFun.Ins.growFullPlayer.mails)
		{
			MailItem taskItem = this.pool.GetTaskItem(this.grid, this.mailItem);
			taskItem.Init(current.Value, new Action<MailItem>(this.OnClickMailItem));
		}
		RectTransform component = this.grid.GetComponent<RectTransform>();
		// Grid height is one cell plus spacing per mail, e.g. 5 mails with cell height 100 and
		// spacing 10 give 550.
		component.sizeDelta = new Vector2(component.sizeDelta.x, (this.grid.cellSize.y + this.grid.spacing.y) * (float)GrowFun.Ins.growFullPlayer.mails.Count);
	}
	public void OnClickMailItem(MailItem item)
	{
		if (item.instData.GetReatState() == 0)
		{
			// The deep copy is edited and sent, so the mail record held by the item is not changed
			// here.
			PBInstMail pBInstMail = Serializer.DeepClone<PBInstMail>(item.instData.instMail);
			pBInstMail.state = 1;
			GrowNet.PushSyncInstData(new CSSyncInstData
			{
				updateInstMails = 
				{
					pBInstMail
				}
			}, GrowNet.CSMessageType.mail_read, delegate(bool obj)
			{
				if (obj)
				{
					UIPageManager.Instance.OpenPage("MailDetailPage", "mailId=" + item.instData.instMail.id, item.transform.position);
				}
			}, true);
		}
		else
		{
			UIPageManager.Instance.OpenPage("MailDetailPage", "mailId=" + item.instData.instMail.id, item.transform.position);
		}
	}
}
