/*
 * Login page, opened by StageLogin. Opening it builds a LoginController, whose states first check
 * the version (ShowCheckAppVersion) and then wait for the player (ShowWati, InitServer). The player
 * picks a server from GrowFun.Ins.zoneInfos, types account id and password (both kept by CacheData)
 * and presses login: CSLogin (20006) and then CSBeginGame (20010) are sent, the session keys go to
 * PacketBundle and the player's data to GrowFun.Ins.InitInstData. A player without a main hero then
 * creates one on the SettingNewPlayer page; a player with one enters the main stage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using MILAREL.UI;
using NetWork.Layer;
using Com.Communication;
using Grow;

public class LoginPage : UIPage
{
    /// <summary>Shows what the page is doing (version check, login).</summary>
    public Text stateText;
    /// <summary>Holds the account inputs, the server list and the login button; hidden during the version check.</summary>
    public GameObject loginPanel;
    public InputField idInput;
    public InputField passwordInput;
    /// <summary>Name of the chosen server.</summary>
    public Text serverText;
    public GridLayoutGroup serverGrid;
    /// <summary>Row of the server list, copied once per zone.</summary>
    public LoginServerItem serverItem;
    public GameObject loginBtn;

    public LoginController controller;

    private UIItemPoolCtrl<LoginServerItem> serverPool = new UIItemPoolCtrl<LoginServerItem>();
    private int serverIndex = 0;
    private bool logining = false;

    public override void DoLoad()
    {
        serverItem.gameObject.SetActive(false);
        UGUIEventListener.Get(loginBtn).onClick = OnClickLogin;
    }

    protected override void DoOpen()
    {
        logining = false;
        controller = new LoginController(this);
    }

    protected override void DoClose()
    {
        serverPool.Hide();
    }

    public void ShowCheckAppVersion()
    {
        loginPanel.SetActive(false);
        stateText.text = "正在检查版本...";
    }

    public void ShowWati()
    {
        loginPanel.SetActive(true);
        stateText.text = string.Empty;
        idInput.text = CacheData.GetLoginId();
        passwordInput.text = CacheData.GetLoginPassward();
    }

    /// <summary>Lists the servers and selects the one chosen last time.</summary>
    public void InitServer()
    {
        serverPool.Hide();
        List<ZoneInfo> zoneInfos = GrowFun.Ins.zoneInfos;
        for (int i = 0; i < zoneInfos.Count; i++)
        {
            LoginServerItem item = serverPool.GetTaskItem(serverGrid, serverItem);
            item.Init(zoneInfos[i], i);
            item.onClickServer = SelectServer;
        }
        serverGrid.SetGridAdaption(zoneInfos.Count, false);

        SelectServer(Mathf.Min(CacheData.GetLoginServerIndex(), Mathf.Max(0, zoneInfos.Count - 1)));
    }

    void SelectServer(int index)
    {
        serverIndex = index;
        List<ZoneInfo> zoneInfos = GrowFun.Ins.zoneInfos;
        for (int i = 0; i < serverPool.index; i++)
        {
            serverPool.items[i].Select(i == index);
        }
        serverText.text = index < zoneInfos.Count ? zoneInfos[index].zoneName : "暂无服务器";
    }

    void OnClickLogin(GameObject go)
    {
        if (logining)
        {
            return;
        }
        List<ZoneInfo> zoneInfos = GrowFun.Ins.zoneInfos;
        if (serverIndex >= zoneInfos.Count)
        {
            UIBoxManager.Instance.CreatePopMessage("暂无服务器");
            return;
        }
        ZoneInfo zoneInfo = zoneInfos[serverIndex];
        if (zoneInfo.zoneState == "2")
        {
            UIBoxManager.Instance.CreatePopMessage("服务器维护中");
            return;
        }
        string loginId = idInput.text.Trim();
        string passward = passwordInput.text;
        if (string.IsNullOrEmpty(loginId) || string.IsNullOrEmpty(passward))
        {
            UIBoxManager.Instance.CreatePopMessage("请输入账号和密码");
            return;
        }
        CacheData.SetLoginId(loginId);
        CacheData.SetLoginPassward(passward);
        CacheData.SetLoginServerIndex(serverIndex);
        PlayerPrefs.Save();

        CSLogin csLogin = new CSLogin();
        csLogin.platformUid = loginId;
        csLogin.authCode = passward;
        csLogin.loginType = 0;
        csLogin.activeCode = "0";
        csLogin.zoneID = int.Parse(zoneInfo.zoneId);
        csLogin.deviceModel = SystemInfo.deviceModel;
        csLogin.deviceName = SystemInfo.deviceName;
        csLogin.deviceType = SystemInfo.deviceType.ToString();
        csLogin.operatingSystem = SystemInfo.operatingSystem;

        logining = true;
        stateText.text = "正在登录...";
        NetManager.Instance.SendHttp(20006, csLogin, (Packet receiveData, bool bSuccess) =>
        {
            if (bSuccess)
            {
                SCLogin scLogin = receiveData.kBody as SCLogin;
                PacketBundle.m_sAccountLoginKey = scLogin.accountKey.ToString();
                PacketBundle.m_nServerID = scLogin.zoneID;
                GrowFun.Ins.instAccount = scLogin.instAccount;
                StartBeginGame();
            }
            else
            {
                LoginFailed();
            }
        }, true);
    }

    void StartBeginGame()
    {
        CSBeginGame beginGame = new CSBeginGame();
        beginGame.accountUId = GrowFun.Ins.instAccount.id;
        NetManager.Instance.SendHttp(20010, beginGame, (Packet receiveData, bool bSuccess) =>
        {
            if (bSuccess)
            {
                SCBeginGame scBeginGame = receiveData.kBody as SCBeginGame;
                PacketBundle.m_lPlayerID = scBeginGame.instPlayer.id;
                PacketBundle.m_sPlayerKey = scBeginGame.playerKey.ToString();
                GrowFun.Ins.InitInstData(scBeginGame);

                // Chat talks to the same server as the game.
                PlatformData platformData = Main.Instance != null ? Main.Instance.platformData : PlatformData.platformDatas[(int)PlatformId.Editor];
                ChatOrderTick.SetHttp(platformData.serverUrl, platformData.relativeUrl);

                logining = false;
                stateText.text = string.Empty;
                if (GrowFun.Ins.growFullPlayer.mainHero == null)
                {
                    UIPageManager.Instance.OpenPage("SettingNewPlayer", string.Empty);
                }
                else
                {
                    StageMgr.Inst().Goto(EStageType.eStageMain);
                }
            }
            else
            {
                LoginFailed();
            }
        }, true);
    }

    void LoginFailed()
    {
        logining = false;
        stateText.text = string.Empty;
        UIBoxManager.Instance.CreatePopMessage("登录失败");
    }
}
