/*
 * Fills one rank list row with its rank, the player's name and level, and the damage dealt.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Communication;
using MILAREL.UI;

public class MenPaiBossRankItem : UIItemPool {

    public Text damageRank;
    public Text playerName;
    public Text playerLev;
    public Text damageNum;

    public void Init(CustomMenpaiBossRankInfo customMenpaiBossRankInfo,int i) {
        // i is the 1-based rank passed in by the caller, not a value from the rank info.
        this.damageRank.text = i.ToString();
        this.playerName.text = customMenpaiBossRankInfo.instplayers.instPlayer.name;
        this.playerLev.text = customMenpaiBossRankInfo.instplayers.instPlayer.level.ToString();
        this.damageNum.text = customMenpaiBossRankInfo.pbInstMenpaiBossDateRank.damage.ToString();
    }
}
