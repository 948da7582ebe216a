/*
 * Sends chat messages and polls chat channels through HTTPManager, and keeps the last received
 * list for each channel in GrowFun.Ins.infos. Both requests expect an SCChatGet reply. The
 * caller's callback runs only when CheckChatInfos finds something new, so repeated polls that
 * return the same messages stay silent.
 */
using System.Collections.Generic;
using NetWork.Layer;
using Com.Communication;
using UnityEngine;

namespace Grow {
    public class NetChatUtil {
        public static void SendChatItem(HTTPManager httpManager, int chatType, string content, long pid, string targetName, System.Action<int, List<ChatListItem>> onCallBack) {
            ChatBaseInfo pack = new ChatBaseInfo();
            pack.chatType = chatType;
            pack.chatContent = content;
            pack.chatTitle = string.Empty;

            // The target pid and nickname are set only for the private channel; other channels
            // leave them at their defaults.
            if(chatType == (int)CHAT_CHANNEL_TYPE.PRIVATE) {
                pack.targetPid = pid;
                pack.targetNickName = targetName;
            }

            CSChatSend body = new CSChatSend();
            body.baseInfo = pack;

            // A failed send triggers no callback at all.
            httpManager.Send(20042, body, true, (Packet receiveData, bool bSuccess) => {
                if(bSuccess) {
                    SCChatGet scBody = receiveData.kBody as SCChatGet;
                    //新消息才刷新
                    if(CheckChatInfos(chatType, scBody.chatList)) {
                        onCallBack(chatType, scBody.chatList);
                    }
                }
            });
        }

        static bool CheckChatInfos(int chatType, List<ChatListItem> chatList) {
            // A message is identified by sendPid plus sendTime. If any incoming item is missing
            // from the stored list, the stored list is replaced by the incoming one and true is
            // returned; stored [A, B] with incoming [B, C] stores [B, C]. If every item is known,
            // or the list is empty, nothing changes and the result is false. A channel not seen
            // before is stored and counts as new.
            if(GrowFun.Ins.infos.ContainsKey(chatType)) {
                List<ChatListItem> tmpList = GrowFun.Ins.infos[chatType];
                foreach(var remote in chatList) {
                    var find = tmpList.Find((ChatListItem obj) => {
                        return obj.sendPid == remote.sendPid && obj.sendTime == remote.sendTime;
                    });
                    if(find == null) {
                        GrowFun.Ins.infos[chatType] = chatList;
                        return true;
                    }
                }
                return false;
            } 
            GrowFun.Ins.infos[chatType] = chatList;
            return true;
        }

        public static void UpdateChat(HTTPManager httpManager, int chatType, System.Action<int, List<ChatListItem>> onCallBack) {
            CSChatGet body = new CSChatGet();
            body.chatType = chatType;
            httpManager.Send(20041, body, true, (Packet receiveData, bool bSuccess) => {
                if(bSuccess) {
                    SCChatGet scBody = receiveData.kBody as SCChatGet;
                    //新消息才刷新
                    if(CheckChatInfos(chatType, scBody.chatList)) {
                        onCallBack(chatType, scBody.chatList);
                    }
                }
            });
        }

    }
}
