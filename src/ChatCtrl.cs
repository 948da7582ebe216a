/*
 * Runs a four-channel chat panel in which each channel index (0 to 3) has its own item pool and
 * grid. Switching a toggle shows that channel's scroll region and asks NetChatUtil for its
 * messages. Every reply, whether from a poll or a send, goes to OnUpdateChatItem, which rebuilds
 * that channel's rows. Update advances the shared ChatOrderTick manager and polls the current
 * channel on a timer that depends on whether the panel is open. Because Update dereferences
 * ChatOrderTick.httpManager, ChatOrderTick.SetHttp has to run first.
 */
using UnityEngine;
using Grow;
using UnityEngine.UI;
using MILAREL.UI;
using System.Collections.Generic;
using NetWork.Layer;

public class ChatCtrl : MonoBehaviour {

	public UIToggleGroupComponent toggleGroupComponent;
	public ChatItemUI prefab;

	public UIItemPoolCtrl<ChatItemUI> chatWorldItempool = new UIItemPoolCtrl<ChatItemUI>();
	public UIItemPoolCtrl<ChatItemUI> chatUnionItempool = new UIItemPoolCtrl<ChatItemUI>();
	public UIItemPoolCtrl<ChatItemUI> chatPrivateItempool = new UIItemPoolCtrl<ChatItemUI>();
	public UIItemPoolCtrl<ChatItemUI> chatMenpaiItempool = new UIItemPoolCtrl<ChatItemUI>();

	public GridLayoutGroup worldgrid;
	public GridLayoutGroup uniongrid;
	public GridLayoutGroup privategrid;
	public GridLayoutGroup menpaigrid;

	public GameObject sendBtn;
	public InputField cahtContent;
	public Text privateTarget;
	long privateChatTargetPid;
	string privateChatTargetName;


	public GameObject openBtn;
	public GameObject closeBtn;
	public GameObject openUI;
	public GameObject closeUI;
	internal void Init ()
	{

		// Keeps the template row hidden in the scene; rows are requested from the pools with it as
		// the prefab.
		prefab.gameObject.SetActive (false);
		// The callback's int argument is used directly as the chat type, so toggle order must
		// match the 0 to 3 mapping in ShowChatRegion and OnUpdateChatItem.
		toggleGroupComponent.DoLoad (OnFreshCurrenToggleUI);
		// Starts collapsed; passing null is fine because the handler ignores its argument.
		OnCloseBtn (null);
		toggleGroupComponent.OpenWithToggleIndex (0);

		UGUIEventListener.Get(sendBtn).onClick = OnSendBtn;
		UGUIEventListener.Get(openBtn).onClick = OnOpenBtn;
		UGUIEventListener.Get(closeBtn).onClick = OnCloseBtn;
	}
	void OnCloseBtn(GameObject go){
		openUI.SetActive (false);
		closeUI.SetActive(true);
	}
	void OnOpenBtn(GameObject go){
		openUI.SetActive (true);
		closeUI.SetActive(false);
	}

	/// <summary>
	/// Shows the region at once, then fetches; the reply arrives later through OnUpdateChatItem
	/// with its chat type.
	/// </summary>
	void OnFreshCurrenToggleUI (int obj)
	{
		ShowChatRegion (obj);
		NetChatUtil.UpdateChat (ChatOrderTick.httpManager,obj,OnUpdateChatItem);
	}

	/// <summary>
	/// Hides all four regions by moving each grid's grandparent RectTransform 5000 units to the
	/// right, then brings back only the chosen one. A chat type outside 0 to 3 leaves every region
	/// off-screen.
	/// </summary>
	void ShowChatRegion(int chatType){
		worldgrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (5000,0,0);
		uniongrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (5000,0,0);
		privategrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (5000,0,0);
		menpaigrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (5000,0,0);

		switch (chatType) {
		case 0:

			worldgrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.one;
			break;
		case 1:

			uniongrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.one;
			break;
		case 2:

			privategrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.one;
			break;
		case 3:

			menpaigrid.transform.parent.parent.GetComponent<RectTransform> ().anchoredPosition3D = Vector3.one;
			break;
		}
		UpdateTargetText ();
	}

	/// <summary>
	/// Seconds since the last reply or poll; Update compares it with the current interval.
	/// </summary>
	public float timer = 0;
	/// <summary>
	/// Resetting the timer means any reply, including one to a send, postpones the next poll.
	/// Replies for types outside 0 to 3 are dropped.
	/// </summary>
	void OnUpdateChatItem(int chatType,List<Com.Communication.ChatListItem> obj){
		timer = 0;
		switch (chatType) {
		case 0:


			CreateNewChatItem(chatWorldItempool,worldgrid,obj);
			break;
		case 1:


			CreateNewChatItem(chatUnionItempool,uniongrid,obj);
			break;
		case 2:


			CreateNewChatItem(chatPrivateItempool,privategrid,obj);
			break;
		case 3:


			CreateNewChatItem(chatMenpaiItempool,menpaigrid,obj);
			break;
		}
	}

	/// <summary>
	/// Uses the current toggle rather than a chat type argument. On the private channel the label
	/// names the target only after OnHeadCall has stored a pid above 0; otherwise it is blank.
	/// </summary>
	void UpdateTargetText(){
		switch (toggleGroupComponent.GetCurrentToggleIndex()) {
		case 0:
			privateTarget.text = "对世界说：";
			break;
		case 1:
			privateTarget.text = "对公会说：";
			break;
		case 2:
			if(privateChatTargetPid > 0){
				privateTarget.text = "对" + privateChatTargetName+"说：";
			}else{
				privateTarget.text = string.Empty;
			}
			break;
		case 3:
			privateTarget.text = "对门派说：";
			break;
		}
	}

	/// <summary>
	/// Notes the pool's index, hides its rows, then takes one row per message. The grid is resized
	/// only when the index grew: for example, from 5 to 8 it calls SetGridAdaption(8, false), while
	/// a drop to 3 leaves the grid's size as it was.
	/// </summary>
	void CreateNewChatItem(UIItemPoolCtrl<ChatItemUI> chatWorldItempool,GridLayoutGroup grid,List<Com.Communication.ChatListItem> objs){
		int orginIndex = chatWorldItempool.index;
		chatWorldItempool.Hide ();

		foreach (var item in objs) {
			ChatItemUI newItem = chatWorldItempool.GetTaskItem (grid, prefab);
			newItem.Init (item, OnSelect,OnHeadCall);
		}
		int curIndex = chatWorldItempool.index;

		if(curIndex>orginIndex){
			grid.SetGridAdaption (curIndex, false);
		}
	}

	/// <summary>
	/// Does nothing for the player's own messages. Otherwise "yes" opens the sender's details, and
	/// "no" stores the sender as the private target and switches to toggle 2, which shows the
	/// private region and its label.
	/// </summary>
	void OnHeadCall(ChatItemUI obj){
		if(obj.info.sendPid != GrowFun.Ins.selfPid){
			UIBoxManager.Instance.CreatYesAndNoBox("查看","私聊","查看玩家详情或私聊？",(bool bo)=>{
				if(bo){
					NetPullOtherPlayerUtil.PopOtherPlayerInfoPage(obj.info.sendPid);
				}else{
					privateChatTargetPid = obj.info.sendPid;
					privateChatTargetName = obj.info.sendNickName;
					toggleGroupComponent.OpenWithToggleIndex (2);
				}
			},false);
		}

	}

	void OnSelect(ChatItemUI obj ){
		
	}

	/// <summary>
	/// Sends in the current channel with the stored private target, which is 0 and null until one
	/// is chosen. The reply is handled like a poll result.
	/// </summary>
	void OnSendBtn(GameObject go){
		NetChatUtil.SendChatItem (ChatOrderTick.httpManager,toggleGroupComponent.GetCurrentToggleIndex (), cahtContent.text, privateChatTargetPid,privateChatTargetName, OnUpdateChatItem);
	}


	/// <summary>
	/// Poll intervals in seconds while collapsed and while expanded.
	/// </summary>
	public float closeSpaceTime = 60;
	public float openSpaceTime = 10;
	/// <summary>
	/// For example, with the defaults, an open panel polls every 10 seconds and a collapsed one
	/// every 60. The starting value of 100 is always overwritten by one of the two branches.
	/// </summary>
	void Update () {
		ChatOrderTick.Tick ();
		

		timer += Time.deltaTime;
		float time = 100;
		if(openUI.activeInHierarchy){
			time = openSpaceTime;
			
		}else{
			time = closeSpaceTime;
		}
		if(timer >= time ){
			timer = 0;
			NetChatUtil.UpdateChat (ChatOrderTick.httpManager, toggleGroupComponent.GetCurrentToggleIndex (), OnUpdateChatItem);
		}
	}
}
