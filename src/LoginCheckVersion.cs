/*
 * Runs the version-check login state: on entry it sends the app version, function version and
 * channel to the server. A successful reply is applied in a coroutine. It stores global config
 * entries and zone infos, sets a value from the "encry_code" config, then picks the next login
 * state from the reply's actionMethod.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FSM;
using MILAREL;
using NetWork.Layer;
using MILAREL.UI;
using Com.Communication;
using Grow;

public class LoginCheckVersion : LoginState
{

    public LoginCheckVersion(LoginStateEnum state, LoginController controller) : base(state, controller)
    {
    }

    protected override void Enter(FSMParam<LoginStateEnum> enterParam)
    {
        _ctrl.page.ShowCheckAppVersion();
        SendCheckVersion();
    }

    public void SendCheckVersion()
    {
        CSCheckVersion sendMsg = new CSCheckVersion();
        sendMsg.appVersion = VersionTool.appVersion;
        sendMsg.funVersion = VersionTool.funVersion;
        sendMsg.channelId = ChannelTool.GetChannelId();
        // Sent as HTTP message 20004, and the callback receives the reply body together with a
        // success flag.
        NetManager.Instance.SendHttp(20004, sendMsg, (receiveData, bSuccess) =>
        {
            if (bSuccess)
            {
                SCCheckVersion scmsg = receiveData.kBody as SCCheckVersion;
                RunCoroutine.Run(HaHa(scmsg));
            }
            else
            {
                // On failure, the box's only button resends the request, so the check repeats
                // until one reply succeeds.
                UIBoxManager.Instance.CreatOneButtonBox("确定", "连接超时,请检查网络环境", (bo) => { SendCheckVersion(); });
            }
        }, true);
    }

    IEnumerator HaHa(SCCheckVersion scmsg)
    {
        // Yielding a plain value makes Unity resume the coroutine on the next frame.
        yield return 1;
        for (int i = 0; i < scmsg.configData.Count; i++)
        {
            // Entries are keyed by name, so a repeated name overwrites the earlier entry.
            GrowFun.Ins.globalConfigDatas[scmsg.configData[i].name] = new GrowGlobalConfigData(scmsg.configData[i]);
        }
        for (int i = 0; i < scmsg.zoneInfos.Count; i++)
        {
            // Zones are appended, so each successful check adds its zones again.
            GrowFun.Ins.zoneInfos.Add(scmsg.zoneInfos[i]);
        }

        // This requires an "encry_code" entry with an integer info value; int.Parse throws
        // otherwise.
        DictFileReader.lala = int.Parse(GrowFun.Ins.globalConfigDatas["encry_code"].instConfigData.info);
        // actionParam1 is handed to the update states, which read it as the URL to open.
        if (scmsg.actionMethod == "update_app")
        {
            Goto(LoginStateEnum.UpdateApp, scmsg.actionParam1);
        }
        else if (scmsg.actionMethod == "select_update_app")
        {
            Goto(LoginStateEnum.SelectUpdateApp, scmsg.actionParam1);
        }
        else
        {
            _ctrl.CheckVersionDone();
        }
    }

    protected override void Leave(FSMParam<LoginStateEnum> leaveParam)
    {
        base.Leave(leaveParam);
    }




}
