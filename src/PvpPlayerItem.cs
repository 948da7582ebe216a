/*
 * One row of the PVP list, showing an opponent with a details button and a challenge button. Init
 * stores the player, and both button handlers read it later. A challenge runs OnBattleBtn, then
 * OnSureBattle if needed, then GotoNetPvp once the opponent's data is fetched, and OnGotoNetPvp
 * when the server answers the start request.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL;
using Battle.Logic;
using DG.Tweening;
using Grow;
using Com.Communication;
using MILAREL.UI;

public class PvpPlayerItem : UIItemPool
{
    #region componnet

    /// <summary>
    /// 头像
    /// </summary>
    public CommonModelComponent playerIcon;

    /// <summary>
    /// 星级
    /// </summary>
    public StarComponent starComponet;

    public Text playerName;

    public Text playerLev;

    public Text playerJngjieLev;

    public Text playerYueliLev;

    public Text xiuZhenYears;

    public Text rank;

    public GameObject detailBtn;

    public GameObject battleBtn;

    #endregion
    #region private member
    private CustomInstplayer cplayer;
    #endregion
    #region life circle
    private void Awake()
    {
        UGUIEventListener.Get(detailBtn).onClick = OnDetailBtn;
        UGUIEventListener.Get(battleBtn).onClick = OnBattleBtn;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(CustomInstplayer player, int rankNum)
    {
        cplayer = player;
        // Uses the player's chosen head image; if that id is not found, the entry with id 0 is
        // used instead.
        DictPlayerSelectHeroImage.Model playerIconModel = DictDataManager.Instance.dictPlayerSelectHeroImage.GetModel(cplayer.hero_icon_id);
        if (playerIconModel == null)
        {
            playerIconModel = DictDataManager.Instance.dictPlayerSelectHeroImage.GetModel(0);
        }

        DictHeroHero.Model originalModel = DictDataManager.Instance.dictHeroHero.GetModel(cplayer.instPlayer.mainHeroId);

        // A clone of the main hero's model takes the player's icon and resource name and a quality
        // of star level plus 9 (star level 3 gives 12), and that clone is what gets displayed.
        DictHeroHero.Model newModel = originalModel.Clone();
        newModel.hero_icon = playerIconModel.hero_icon;
        newModel.resoure_name = playerIconModel.resoure_name;
        newModel.qulity = cplayer.mainPlayerHero.starLev + 9;
        playerIcon.SetOut(newModel);

        starComponet.FreshStars(cplayer.mainPlayerHero.starLev);
        playerName.text = cplayer.instPlayer.name;
        rank.text = "排名：" + rankNum;
        playerLev.text = "等级：" + cplayer.instPlayer.level;
        DictPlayerXiuweiLev.Model jingjieModel = DictDataManager.Instance.dictPlayerXiuweiLev.GetModel(cplayer.instPlayer.jingjieLev);
        DictPlayerYueliLevel.Model yueliModel = DictDataManager.Instance.dictPlayerYueliLevel.GetModel(cplayer.instPlayer.yueliLev);
        playerJngjieLev.text = "境界等级：" + RichTextUtil.AddColor(jingjieModel.name,jingjieModel.qulity);
        playerYueliLev.text = "阅历等级：" + RichTextUtil.AddColor(yueliModel.name, yueliModel.qulity);
        // Splits the day count into 360-day years, 30-day months and remaining days: 400 days
        // gives 1, 1 and 10.
        xiuZhenYears.text = string.Format("修真岁月：{0}栽{1}月{2}天", cplayer.xiuzhenDays / 360, cplayer.xiuzhenDays%360 / 30, cplayer.xiuzhenDays % 360 % 30);
    }
    #endregion
    #region private method
    private void OnDetailBtn(GameObject go)
    {
        NetPullOtherPlayerUtil.PopOtherPlayerInfoPage(cplayer.instPlayer.id);
    }

    private void OnBattleBtn(GameObject go)
    {
        // When mijingManager reports idle, the opponent's data is fetched at once; otherwise the
        // player must confirm, and OnSureBattle exits all copies before fetching.
        if (StageMainManager.Instance.mijingManager.IsIdle())
        {
            NetPullOtherPlayerUtil.ForceGetOtherPlayerInfo(cplayer.instPlayer.id, GotoNetPvp);
        }
        else
        {
            UIBoxManager.Instance.CreatYesAndNoBox("当前正在挑战其他秘境，是否中断？", OnSureBattle);
        }
    }

    private void OnSureBattle(bool b)
    {
        if (b)
        {
            StageMainManager.Instance.mijingManager.ExitAllCopy();
            NetPullOtherPlayerUtil.ForceGetOtherPlayerInfo(cplayer.instPlayer.id, GotoNetPvp);
        }
    }

    private void GotoNetPvp(long pid)
    {
        // The same copy id is used here and in OnGotoNetPvp. The battle is resolved locally by
        // CreateBattleData, and only its isWin flag goes with the start request.
        RequestCopy requestCopy = new RequestCopy("2002001", cplayer.instPlayer.id);
        BattleLogicExport battleExport = StageMainManager.Instance.mijingManager.CreateBattleData(requestCopy);
        NetPvpUtil.RequestStartBattle(cplayer.instPlayer.id, battleExport.isWin, OnGotoNetPvp);
    }

    private void OnGotoNetPvp(SCPvpStartBattle obj)
    {
        StageMainManager.Instance.mijingManager.ForceBattlePlayerUid("2002001", cplayer.instPlayer.id);
        StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
    }
    #endregion
}
