/*
 * Runs the settings page: buttons for returning to login, the rank page, the notice page and the
 * help page, plus a two-tab toggle group. Tab 0 shows PlayerInfoUI and tab 1 shows SettingUI. Each
 * time the page opens, DoOpen refreshes both panels and then selects tab 0.
 */
using System;
using UnityEngine;
using MILAREL;
using MILAREL.UI;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;
using Com.Communication;

public class SettingPage : UIPage
{
    public GameObject returnLoginBtn;
    public GameObject rankBtn;
    public GameObject gonggaoBtn;
    public GameObject helpBtn;
    public SettingUI setttingUI;
    public PlayerInfoUI palyerInfoUI;
    public UIToggleGroupComponent toggleGroup;

    // Use this for initialization
    public override void DoLoad()
    {
        UGUIEventListener.Get(returnLoginBtn).onClick = ReturnLoginFun;
        UGUIEventListener.Get(rankBtn).onClick = (go) =>
        {
            // The rank page opens from the rank button's world position.
            UIPageManager.Instance.OpenPage("PlayerRankPage", string.Empty, rankBtn.transform.position);
        };

        UGUIEventListener.Get(gonggaoBtn).onClick = (go) =>
          {
              UIBoxManager.Instance.OpenGongGao(VersionTool.gonggaoUrl);
          };

        UGUIEventListener.Get(helpBtn).onClick = (go) =>
        {
            UIBoxManager.Instance.OpenGongGao(VersionTool.helpUrl);
        };

        // Both panels are hidden first so that exactly one is visible for index 0 or 1; any other
        // index leaves both hidden.
        toggleGroup.DoLoad((obj) =>
        {
            setttingUI.gameObject.SetActive(false);
            palyerInfoUI.gameObject.SetActive(false);

            switch (obj)
            {
                case 0:
                    palyerInfoUI.gameObject.SetActive(true);
                    break;
                case 1:
                    setttingUI.gameObject.SetActive(true);
                    break;
            }
        });
    }

    private void ReturnLoginFun(GameObject go)
    {
        StageMgr.Inst().ReturnLogin();
    }

    protected override void DoOpen()
    {

        //fresh player 
        setttingUI.Fresh();
        // Both panels are refreshed on every open, including the tab that stays hidden.
        palyerInfoUI.Fresh();

        toggleGroup.OpenWithToggleIndex(0);
    }

}
