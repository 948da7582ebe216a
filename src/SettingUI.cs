/*
 * Saves and applies client settings and runs a few player actions from the settings tab. Music and
 * effect volumes go to PlayerPrefs and to SoundManager. The auto-dismantle toggles and the
 * picture-quality dropdown are stored through CacheData, with the toggles keyed by player id and
 * quality 10, 11 or 12. Three buttons sell all unequipped equipment of one quality, and a gift
 * code is sent over HTTP. Fresh loads the saved values back into the controls, and Unity fires the
 * listeners registered in Awake when a value actually changes, so the same values are written
 * back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using MILAREL.UI;
using UnityEngine.UI;
using System.Collections.Generic;
using Com.Communication;
using Grow;

public class SettingUI : MonoBehaviour
{

    public Slider music;
    public Slider clip;
    public GameObject coinWhithBtn;
    public GameObject coinGreenBtn;
    public GameObject equipWhithBtn;
    public Toggle autoWhiteTog;
    public Toggle autoGreenTog;
    public Toggle autoBlueTog;
    public Dropdown dropDown;
    //礼包码
    public InputField libaoCode;
    public GameObject btnLibaoBtn;

    void Awake()
    {
        music.onValueChanged.AddListener((arg0) =>
        {
            // Volumes are saved under "music" and "clip"; Fresh reads them back with 1 as the
            // default.
            PlayerPrefs.SetFloat("music", arg0);
            SoundManager.Instance.backGround.volume = arg0;
        });
        clip.onValueChanged.AddListener((arg0) =>
        {
            PlayerPrefs.SetFloat("clip", arg0);
            SoundManager.Instance.clipGround.volume = arg0;
        });

        UGUIEventListener.Get(btnLibaoBtn).onClick = OnLiBaoBtn;

        autoWhiteTog.onValueChanged.AddListener((arg0) =>
        {
            //保存自动分解的品质白
            CacheData.SetAutoCostEquipQulity(GrowFun.Ins.growFullPlayer.instPlayer.id, 10, arg0);
        });
        autoGreenTog.onValueChanged.AddListener((arg0) =>
        {
            //保存自动分解的品质绿
            CacheData.SetAutoCostEquipQulity(GrowFun.Ins.growFullPlayer.instPlayer.id, 11, arg0);
        });
        autoBlueTog.onValueChanged.AddListener((arg0) =>
        {
            //保存自动分解的品质蓝
            CacheData.SetAutoCostEquipQulity(GrowFun.Ins.growFullPlayer.instPlayer.id, 12, arg0);
        });


        // All three buttons share CostCoinFun, which tells the quality apart by comparing the
        // clicked object.
        UGUIEventListener.Get(coinWhithBtn).onClick = CostCoinFun;
        UGUIEventListener.Get(coinGreenBtn).onClick = CostCoinFun;
        UGUIEventListener.Get(equipWhithBtn).onClick = CostCoinFun;

        dropDown.onValueChanged.AddListener((arg0) =>
        {
            //设置光照与画质等级
            CacheData.SetTextureLevel(arg0);

        });
    }

    void CostCoinFun(GameObject go)
    {
        // A click on coinWhithBtn gives 10 and coinGreenBtn gives 11; equipWhithBtn, or any other
        // object, falls through to 12.
        int quality = 10;
        if (go == coinWhithBtn)
        {
            quality = 10;
        }
        else if (go == coinGreenBtn)
        {
            quality = 11;
        }
        else
        {
            quality = 12;
        }
        List<long> resonList = new List<long>();
        UpdateData updateData = new UpdateData();
        foreach (GrowEquip growEquip in GrowFun.Ins.growFullPlayer.equips.Values)
        {
            // Equipment with a positive heroUid is worn by a hero and is skipped.
            if (growEquip.instEquip.heroUid > 0)
            {
                continue;
            }
            if (growEquip.modelData.qulity == quality)
            {
                resonList.Add(growEquip.instEquip.id);
                // Each matching item's id goes to the delete list, and its Cost() result is
                // gathered into updateData.
                updateData.Add(growEquip.Cost());
            }
        }
        CSSyncInstData data = updateData.ToNetData();
        data.deleteEquips.AddRange(resonList);
        GrowNet.PushSyncInstData(data, GrowNet.CSMessageType.cost_equip_qulity_coin, (obj) =>
        {
            if (obj)
            {
                // On success, the gathered drops are shown as a reward page at the clicked
                // button's position.
                UIBoxManager.Instance.ShowRewardPage(go.transform.position, updateData.ToDropData());
            }
        }, true);
    }
    void OnLiBaoBtn(GameObject go)
    {
        string code = libaoCode.text;

        var sendData = new Com.Communication.CSGetCodeMail();
        sendData.code = code;

        // The typed code is sent as-is, and the reply goes to OnSendLibao.
        NetManager.Instance.SendHttp((int)Com.Cmd.CsCode.GET_CODE_RECORD, sendData, OnSendLibao, true);
    }
    void OnSendLibao(NetWork.Layer.Packet receiveData, bool bSuccess)
    {
        if (bSuccess)
        {
            SCGetCodeMail msg = receiveData.kBody as SCGetCodeMail;

            // Two reply strings switch the debug info on or off; any other reply text is shown to
            // the player, and a failed request shows nothing.
            if (msg.ret == "milarel_debug_show")
            {
                UILogicTool.ShowDebugInfo(true);
            }
            else if (msg.ret == "milarel_debug_hide")
            {
                UILogicTool.ShowDebugInfo(false);
            }
            else
            {
                UIBoxManager.Instance.CreatePopMessage(msg.ret);
            }
        }
    }
    public void Fresh()
    {
        float music = PlayerPrefs.GetFloat("music", 1);
        float clip = PlayerPrefs.GetFloat("clip", 1);

        /// fresh 画质等级
        int levelValue = CacheData.GetTextureLevel();
        // Setting the dropdown value here fires its listener, which stores the same level again.
        dropDown.value = levelValue;

        this.music.value = music;
        this.clip.value = clip;

        autoWhiteTog.isOn = CacheData.GetAutoCostEquipQulity(GrowFun.Ins.growFullPlayer.instPlayer.id, 10);
        autoGreenTog.isOn = CacheData.GetAutoCostEquipQulity(GrowFun.Ins.growFullPlayer.instPlayer.id, 11);
        autoBlueTog.isOn = CacheData.GetAutoCostEquipQulity(GrowFun.Ins.growFullPlayer.instPlayer.id, 12);
    }

}
