/*
 * Displays one chat message row. Init stores the message and two callbacks; clicking the row calls
 * the row callback through the overridden OnClick, and clicking the name text calls the head
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;
using System;
using Grow;
using Com.Communication;

public class ChatItemUI : UIScroolRectItem {

	public Text targetName;
	public Text content;
	private Action<ChatItemUI> onClick;
	private Action<ChatItemUI> onHeadClick;


	public ChatListItem info{ get; set ;}

	/// <summary>
	/// The name text gets its own click handler, separate from the row click.
	/// </summary>
	void Awake(){
		UGUIEventListener.Get (targetName.gameObject).onClick = OnTarget;
	}

	void OnTarget(GameObject go){
		if (onHeadClick != null) {
			onHeadClick (this);
		}
	}

	protected override void OnClick ()
	{
		if (onClick != null) {
			onClick (this);
		}
	}

	/// <summary>
	/// Own messages are green: with no target they get the self tag, and private ones (type 2) get
	/// the "to target" form. An own message with a target in any other channel leaves the name
	/// blank. Other senders are white and shown in brackets.
	/// </summary>
	internal void Init (ChatListItem item,Action<ChatItemUI> onCall,Action<ChatItemUI> onHeadCall)
	{
		this.info = item;
		this.onClick = onCall;
		this.onHeadClick = onHeadCall;
		string name = string.Empty;
		content.text = item.baseInfo.chatContent;
		if(info.sendPid == GrowFun.Ins.selfPid){
			targetName.color = Color.green;
			if(string.IsNullOrEmpty(info.baseInfo.targetNickName)){
				name = "[自己]:";
			}else{
				if(info.baseInfo.chatType == 2){
					name = "对["+info.baseInfo.targetNickName+"]说:";
				}
			}

		}else{
			name = "[" + item.sendNickName + "]:";
			targetName.color = Color.white;

		}

		targetName.text = name;
	}
}
