/*
 * Runs the main screen: it switches between its sub-pages, keeps the red tip dots on its bottom
 * buttons in step with notifications, and shows rolling tips and server-pushed messages. DoLoad
 * hides every dot and preloads three sub-pages. DoOpen then wires the button clicks and a
 * notification observer, and opens the fun sub-page by default. DoClose unhooks all of this in
 * reverse. Each Show method first makes sure its sub-page exists, through CheckOpenedSub, and then
 * slides it in with MoveInSubPage, passing an options string.
 */
using UnityEngine;
using MILAREL.UI;
using System.Collections.Generic;
using Grow;
using UnityEngine.UI;
using Com.Communication;

public class MainPage : UIPage {

    public RedTipBtn funBtn;
    public RedTipBtn bagBtn;
    public RedTipBtn mijingBtn;
    public RedTipBtn battleBtn;
    public RedTipBtn heroBtn;
    public RedTipBtn hougongBtn;
    public RedTipBtn dongfuBtn;

    public GameObject battleContent;
    public GameObject storyContent;
    public GameObject subPageTrans;

    public ChatCtrl chatCtrl;
    public MainPageTopCtrl topCtrl;

    /// <summary>
    /// Seconds between two random roll tips.
    /// </summary>
    private float rollSpace = 60f;
    /// <summary>
    /// Starts equal to rollSpace, so the very first Update pushes it past the limit and a roll tip
    /// shows at once.
    /// </summary>
    private float rollTimer = 60f;

    void Update() {
        rollTimer += Time.deltaTime;
        // Roll tips win over pushed messages only on the frame the timer expires; on every other
        // frame a queued server message may be shown instead.
        if (rollTimer > rollSpace) {
            rollTimer = 0f;
            List<DictSystemRollTip.Model> ms = DictDataManager.Instance.dictSystemRollTip.getList() ;
            // Picks a random row from the roll tip table, using the range 0 to the row count.
            int index = GrowFun.Ins.randomUtil.Range(0, ms.Count);
            UIBoxManager.Instance.ShowTips(ms[index].title);
        } else if (GrowFun.Ins.serverPushMessages.Count > 0 && !UIBoxManager.Instance.IsShowTip()) {
            rollTimer = 0f;
            string s = GrowFun.Ins.serverPushMessages[0];
            GrowFun.Ins.serverPushMessages.RemoveAt(0);
            UIBoxManager.Instance.ShowTips(s);
        }

    }

    public override void DoLoad() {
        base.DoLoad();

        // Every dot starts hidden. The observer in DoOpen only ever updates the fun, hero, hougong
        // and dongfu dots, so the bag, mijing and battle dots stay off.
        funBtn.redTip.SetActive(false);
        bagBtn.redTip.SetActive(false);
        mijingBtn.redTip.SetActive(false);
        battleBtn.redTip.SetActive(false);
        heroBtn.redTip.SetActive(false);
        hougongBtn.redTip.SetActive(false);
        dongfuBtn.redTip.SetActive(false);

        // Preloads three sub-pages into subPageTrans. The others are created the first time
        // CheckOpenedSub asks for them.
        AddSubChild<MainFunSubPage>("ui/subpages/main/MainFunSubPage", subPageTrans);
        AddSubChild<MainBattleSubPage>("ui/subpages/main/MainBattleSubPage", subPageTrans);
        AddSubChild<MainMiJingSubPage>("ui/subpages/main/MainMiJingSubPage", subPageTrans);
    }

    protected override void DoOpen() {
        this.ContentBattle();
        // The matching -= calls in DoClose remove these handlers even though they build new
        // delegate objects, because C# delegates compare equal by target and method.
        UGUIEventListener.Get(funBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowFunSub);
        UGUIEventListener.Get(bagBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowBagSub);
        UGUIEventListener.Get(mijingBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowMiJingSub);
        UGUIEventListener.Get(battleBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowBatleSub);
        UGUIEventListener.Get(heroBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowHeroSub);
        UGUIEventListener.Get(hougongBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowHouGongSub);
        UGUIEventListener.Get(dongfuBtn.gameObject).onClick += new UGUIEventListener.VoidDelegate(ShowDongFuSub);
        // On any notification, the observer recomputes the four dots from GrowFun.Ins.tipData. The
        // fun dot lights if any of the mail, task, sign or menpai flags is set. The dongfu dot
        // also looks at dongfuTip.dongfuNeiTip.
        NotificationCenter.Default.AddObserver(this, n => {
            if (GrowFun.Ins.tipData.mailTip || GrowFun.Ins.tipData.taskTip || GrowFun.Ins.tipData.signTip || GrowFun.Ins.tipData.menpaiTip) {
                funBtn.redTip.SetActive(true);
            } else {
                funBtn.redTip.SetActive(false);
            }
            if (GrowFun.Ins.tipData.heroTip) {
                heroBtn.redTip.SetActive(true);
            } else {
                heroBtn.redTip.SetActive(false);
            }
            if (GrowFun.Ins.tipData.girlTip) {
                hougongBtn.redTip.SetActive(true);
            } else {
                hougongBtn.redTip.SetActive(false);
            }
            if (GrowFun.Ins.tipData.dongfuTip || GrowFun.Ins.dongfuTip.dongfuNeiTip) {
                dongfuBtn.redTip.SetActive(true);
            } else {
                dongfuBtn.redTip.SetActive(false);
            }

        }, 999);
        // The fun sub-page is what the player sees each time the page opens.
        ShowFunSub(null);
        chatCtrl.Init();
    }


    protected override void DoClose() {
        // Removes the tip observer and every click handler before the base close runs, so a closed
        // page does not react to notifications or clicks.
        NotificationCenter.Default.RemoveObserver(this);
        UGUIEventListener.Get(funBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowFunSub);
        UGUIEventListener.Get(bagBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowBagSub);
        UGUIEventListener.Get(mijingBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowMiJingSub);
        UGUIEventListener.Get(battleBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowBatleSub);
        UGUIEventListener.Get(heroBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowHeroSub);
        UGUIEventListener.Get(hougongBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowHouGongSub);
        UGUIEventListener.Get(dongfuBtn.gameObject).onClick -= new UGUIEventListener.VoidDelegate(ShowDongFuSub);
        base.DoClose();
    }

    public void ShowFunSub(GameObject go) {
        CheckOpenedSub<MainFunSubPage>();
        MoveInSubPage<MainFunSubPage>(false, string.Empty);
    }


    public void ShowMiJingSub(GameObject go) {
        CheckOpenedSub<MainMiJingSubPage>();
        MoveInSubPage<MainMiJingSubPage>(false, string.Empty);
    }

    public void ShowBatleSub(GameObject go) {
        CheckOpenedSub<MainBattleSubPage>();
        MoveInSubPage<MainBattleSubPage>(false, string.Empty);
    }

    public void ShowHeroSub(GameObject go) {
        CheckOpenedSub<MainHeroSubPage>();
        MoveInSubPage<MainHeroSubPage>(false, string.Empty);
    }
    /// <summary>
    /// Same as ShowHeroSub, but hands the options string on to the sub-page.
    /// </summary>
    public void ShowHeroSubOptions(string options) {
        CheckOpenedSub<MainHeroSubPage>();
        MoveInSubPage<MainHeroSubPage>(false, options);
    }

    public void ShowBagSub(GameObject go) {
        CheckOpenedSub<MainBagSubPage>();
        MoveInSubPage<MainBagSubPage>(false, string.Empty);
    }

    public void ShowHouGongSub(GameObject go) {
        CheckOpenedSub<MainGirlSubPage>();
        MoveInSubPage<MainGirlSubPage>(false, string.Empty);
    }
    /// <summary>
    /// Same as ShowHouGongSub, but hands the options string on to the sub-page.
    /// </summary>
    public void ShowHouGongSubOptions(string options) {
        CheckOpenedSub<MainGirlSubPage>();
        MoveInSubPage<MainGirlSubPage>(false, options);
    }

    public void ShowDongFuSub(GameObject go) {
        CheckOpenedSub<MainDongFuSubPage>();
        MoveInSubPage<MainDongFuSubPage>(false, string.Empty);
    }

    /// <summary>
    /// Creates and opens a sub-page of type T only when it does not exist yet. A sub-page that
    /// already exists is left to MoveInSubPage. Each supported type is mapped to its prefab path
    /// under ui/subpages/main, so a new sub-page type needs its own branch here.
    /// </summary>
    private void CheckOpenedSub<T>()where T :UISubPage{
        T subPageByKay = GetSubPageByKay<T>();
        if (subPageByKay != null) {
            return;
        }
        if (typeof(T) == typeof(MainFunSubPage)) {
            AddSubChild<MainFunSubPage>("ui/subpages/main/MainFunSubPage", subPageTrans);
        }else if (typeof(T) == typeof(MainBattleSubPage)) {
            AddSubChild<MainBattleSubPage>("ui/subpages/main/MainBattleSubPage", subPageTrans);
        } else if (typeof(T) == typeof(MainMiJingSubPage)) {
            AddSubChild<MainMiJingSubPage>("ui/subpages/main/MainMiJingSubPage", subPageTrans);
        } else if (typeof(T) == typeof(MainHeroSubPage)) {
            AddSubChild<MainHeroSubPage>("ui/subpages/main/MainHeroSubPage", subPageTrans);
        } else if (typeof(T) == typeof(MainBagSubPage)) {
            AddSubChild<MainBagSubPage>("ui/subpages/main/MainBagSubPage", subPageTrans);
        } else if (typeof(T) == typeof(MainGirlSubPage)) {
            AddSubChild<MainGirlSubPage>("ui/subpages/main/MainGirlSubPage", subPageTrans);
        }else if (typeof(T) == typeof(MainDongFuSubPage)) {
            AddSubChild<MainDongFuSubPage>("ui/subpages/main/MainDongFuSubPage", subPageTrans);
        }
        // Looks the sub-page up again after AddSubChild, and opens only this freshly created
        // instance.
        subPageByKay = GetSubPageByKay<T>();
        subPageByKay.Open();
    }

    /// <summary>
    /// Shows the battle content and hides the story content. DoOpen calls it so the page always
    /// opens on the battle view.
    /// </summary>
    public void ContentBattle() {
        battleContent.SetActive(true);
        storyContent.SetActive(false);
    }

}
