/*
 * Drives one simulated player: Start sends a login request, its success callback sends a
 * begin-game request, and that callback sets enterGame. A background thread started in Start ticks
 * the HTTP manager every 20 ms. Once enterGame is true, the thread sends one sync request at a
 * time, gated by the sending flag. The sync callback clears sending and, on failure, sets
 * syncError, which ends sending for good. OnDestroy sets stop so the loop breaks.
 */
using System.Threading;
using NetWork.Layer;
using UnityEngine;
using Com.Communication;
public class Robot : MonoBehaviour
{
    HTTPManager httpManager;
    Grow.GrowFullPlayer growData;
    Grow.GrowFun growFun;
    PBInstAccount instAccount;

    void OnDestroy()
    {
        stop = true;
        tickThread.Abort();
    }

    Thread tickThread;
    public int tickCount = 0;
    public bool enterGame = false;
    public bool stop = false;
    public string monoName;
    public bool syncError = false;
    public bool sending = false;
    void Start()
    {
        monoName = this.name;
        httpManager = new HTTPManager(false);
        growData = new Grow.GrowFullPlayer();
        growFun = new Grow.GrowFun();

        httpManager.SetServerUrl("http://127.0.0.1:10008/xzxdweb/entry/", "");

        CSLogin csLogin = new CSLogin();
        csLogin.activeCode = "0";
        // The object's name is the auth code, so each differently named robot logs in as its own
        // account.
        csLogin.authCode = this.name;
        csLogin.loginType = 0;
        csLogin.platformUid = "editor";
        csLogin.zoneID = 1;
        httpManager.Send(20006, csLogin, true, (Packet receiveData, bool bSuccess) =>
        {
            if (bSuccess)
            {
                SCLogin scLogin = receiveData.kBody as SCLogin;
                // The session keys go to this robot's own manager: PacketBundle's are static,
                // shared by every robot.
                httpManager.accountKey = scLogin.accountKey.ToString();
                PacketBundle.m_nServerID = scLogin.zoneID;
                this.instAccount = scLogin.instAccount;
                MILARELDebug.LogWarning("登录成功" + monoName);
                StartBeginGame();
            }
            else
            {
                Debug.LogError("sdsds");
            }
        });

        // The thread starts before the login reply arrives, so the loop ticks but sends nothing
        // until enterGame becomes true.
        tickThread = new Thread(TickThread);
        tickThread.Start();
    }

    
    void StartBeginGame()
    {
        var beginGame = new CSBeginGame();
        beginGame.accountUId = instAccount.id;
        httpManager.Send(20010, beginGame, true, (Packet receiveData, bool bSuccess) =>
        {
            if (bSuccess)
            {
                SCBeginGame kSCBeginGame = receiveData.kBody as SCBeginGame;
                PacketBundle.m_lPlayerID = kSCBeginGame.instPlayer.id;
                httpManager.playerKey = kSCBeginGame.playerKey.ToString();
                this.growData.growSimplePlayer = new Grow.GrowSimplePlayer(growData, kSCBeginGame.instPlayer);
                this.growData.AddOrUpdateInstPlayerProps(kSCBeginGame.instPlayerProps);
                MILARELDebug.LogWarning("进入游戏:" + monoName);
                enterGame = true;
            }
            else
            {
                MILARELDebug.LogWarning(monoName + "begin game failed");
            }
        });
    }

    public void TickThread()
    {
        while (true)
        {
            Thread.Sleep(20);
            if (httpManager != null)
            {
                if (httpManager != null)
                {
                    httpManager.Tick();
                }


                if (sending == false && enterGame && syncError == false)
                    SendTestMessage();
            }


            tickCount++;
            if (stop)
                break;
        }
    }

    /// <summary>
    /// Both counters increase on each send, so ids stay unique within a robot: the first sync adds
    /// equipID0 and goodId1000, the next adds equipID1 and goodId1001.
    /// </summary>
    int equipID = 0;
    int goodId = 1000;
    public void SendTestMessage()
    {
        // Set before sending so the tick loop skips further sends until the callback clears it.
        sending = true;
        var syncMsg = new CSSyncInstData();
        Grow.GrowNet.AddPlayerPropCount(syncMsg, "coin", 1, this.growData);
        syncMsg.updateInstPlayer = this.growData.instPlayer;
        syncMsg.addEquips.Add("equipID" + equipID++);
        var add = new AddGoodData();
        add.goodId = "goodId" + goodId++;
        add.num = 999;
        syncMsg.addGoods.Add(add);
        httpManager.Send(20012, syncMsg, true, (Packet receiveData, bool bSuccess) =>
         {
             sending = false;
             if (bSuccess)
             {
                 SCSyncInstData data = receiveData.kBody as SCSyncInstData;
                 growData.growSimplePlayer.Update(data.updateInstPlayer);
                 growData.AddOrUpdateInstPlayerProps(data.updateInstPlayerProps);
                 MILARELDebug.LogWarning(monoName + "sync success");
             }
             else
             {
                 MILARELDebug.LogWarning(monoName + "sync failed");
                 // Never reset, so one failure stops this robot's syncing while ticking goes on.
                 syncError = true;
             }
         });
    }
}
