/*
 * Message identifiers, all numbered explicitly from 999 to 1003.
 */
using UnityEngine;
using MILAREL;
using UnityEngine.UI;

public enum MessageID
{
    UpdatePlayerData = 999,
    DongFuLog = 1000,// 门派日志刷新
    MenPaiShiwuLog = 1001,// 门派侍务日志刷新
	MijingLog = 1002,//秘境更新
	EndCopy = 1003,//副本结束
}
