/*
 * Shows another player's profile for the pid given in the open options: name, cultivation days,
 * two level names, the hero collection and a detail subpage for the selected hero. Picking a hero
 * in the collection redraws the name and the subpage for that hero. The qiecuo button starts a
 * battle against that pid.
 */
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class PlayerInfoPage : UIPage
{
    public Text heroName;

    public Text xiuzhenDays;
    public Text jingjieLev;
    public Text yueliLev;

    public MainHeroCollectCtrl heroCollectCtrl;

    public GameObject qiecuoBtn;

    /// <summary>
    /// 目标PID
    /// </summary>
    [HideInInspector]
    public long pid;

    public GameObject childTrans;

    /// <summary>
    /// Looks the player up in players by pid on every access, so DoOpen must read pid before
    /// anything touches this property.
    /// </summary>
    public Grow.GrowFullPlayer player { get { return Grow.GrowFun.Ins.players[pid]; } }

    public override void DoLoad()
    {
        base.DoLoad();

        heroCollectCtrl.onClick = OnClickHeroItem;

        UGUIEventListener.Get(qiecuoBtn).onClick = OnQiecuoBtn;

        this.AddSubChild<MainHeroDetailSubPage>("ui/subpages/manherosub/MainHeroDetailSubPage", childTrans);
    }

    protected override void DoOpen()
    {
        base.DoOpen();

        pid = GetLongOptionValue("pid");

        //设置基本信息
        heroName.text = player.mainHero.modelData.name;

        var xiuzhenDaysVal = player.xiuzhenDays;
        // Days split into 360-day years and 30-day months. For example, 400 days gives 1, 1 and
        // 10.
        xiuzhenDays.text = string.Format("修真岁月：{0}栽{1}月{2}天", xiuzhenDaysVal / 360, xiuzhenDaysVal % 360 / 30, xiuzhenDaysVal % 360 % 30);
        jingjieLev.text = "境界等级:" + RichTextUtil.AddColor(player.jingjieLevModel.name, player.jingjieLevModel.qulity);
        yueliLev.text = "阅历等级:" + RichTextUtil.AddColor(player.yueliLevModel.name, player.yueliLevModel.qulity);

        //设置收集等级情况
        heroCollectCtrl.OnMoveInScreen(pid);
        heroCollectCtrl.SelectHero(player.mainHeroId);

        //刷新英雄详情
        MainHeroDetailSubPage sub = this.GetSubPageByKay<MainHeroDetailSubPage>();
        sub.InScreen = true;
        // The subpage receives pid and heroId as an option string, starting with the player's main
        // hero.
        this.MoveInSubPage<MainHeroDetailSubPage>(true, "pid=" +pid+"&heroId="+player.mainHeroId);
    }

    protected override void DoClose()
    {
        heroCollectCtrl.OnMoveOutScreen();
        base.DoClose();
    }

    void OnClickHeroItem(SelectHeroItem obj)
    {
        heroName.text = obj.growHero.modelData.name;

        heroCollectCtrl.SelectHero(obj.growHero.modelData.id);

        this.MoveInSubPage<MainHeroDetailSubPage>(true, "pid=" + pid + "&heroId=" + obj.growHero.modelData.id);
    }

    private void OnQiecuoBtn(GameObject go)
    {
        // When another copy is running the player is asked first, and OnGotoQiecuo exits all
        // copies before starting this fight.
        if (StageMainManager.Instance.mijingManager.IsIdle())
        {
            //设置对方pid
            StageMainManager.Instance.mijingManager.ForceBattlePlayerUid("2001001", pid);

            StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
        }
        else
        {
            UIBoxManager.Instance.CreatYesAndNoBox("当前正在挑战其他秘境，是否中断？", OnGotoQiecuo);
        }

    }

    private void OnGotoQiecuo(bool b)
    {
        if (b)
        {
            StageMainManager.Instance.mijingManager.ExitAllCopy();
            //设置对方pid
            StageMainManager.Instance.mijingManager.ForceBattlePlayerUid("2001001", pid);
            StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();
        }
    }

}
