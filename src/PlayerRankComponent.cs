/*
 * One row of a player ranking. Init fills the name, level, rank position and rank value and
 * remembers the player id. A click uses that id to open the player's info page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Grow;

public class PlayerRankComponent : UIItemPool,IPointerClickHandler
{
    public Text playerName;
    public Text playerLev;
    public Text rankInfo;
    public Text rank;
    public long currentPid ;

    public void Init(long pid,string name,int i, int main_hero_level,long rankInfo)
    {
        this.currentPid = pid;
        playerName.text = name;
        playerLev.text = main_hero_level.ToString();
        rank.text = i.ToString();
        // The long parameter rankInfo hides the Text field, so this.rankInfo refers to the field.
        this.rankInfo.text = rankInfo.ToString();
    }
    #region 交互接口
    public void OnPointerClick(PointerEventData eventData)
    {
        NetPullOtherPlayerUtil.PopOtherPlayerInfoPage(currentPid);
    }
    #endregion
}
