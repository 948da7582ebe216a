/*
 * Battle screen sub page that implements IBattleOpe, turning calls from the battle view layer into
 * UI: hero slots, floating damage numbers, buff objects, log lines and skill animations. DoLoad
 * builds six attack and six defence hero slots once and sets up a pool of floating-number items.
 * Init must then supply the ViewManager that several handlers and Update read. Hero and buff UIs
 * are tracked by GUID in vhuis and vbuis, so ShowExportProp and LoadBuffUI need the target hero's
 * UI to be added first. BeginBattleCopy and EndBattleCopy bracket a copy by pushing and then
 * removing a time scale record.
 */
using System.Collections.Generic;
using UnityEngine;
using MILAREL.UI;
using UnityEngine.UI;
using View;
using DG.Tweening;
using System.Text;

public class MainBattleSubPage : UISubPage, View.IBattleOpe
{
    public MainBattleSkillAnimCtrl skillAnimCtrl;
    public MainPageBattleInfoComponent logCtrl;
    public Text pageTitle;
    public RawImage backGround;
    public RectTransform attackPar;
    public RectTransform defencePar;
    public GameObject propItem;
    public Transform porpItemParent;
    /// <summary>
    /// Pool of floating-number items, created in DoLoad from the hidden propItem template.
    /// </summary>
    GameObjectPool propItemPool;
    public GameObject heroViewUI;
    public GameObject battleBossBtn;
    public GameObject exchangeBtn;
    public GameObject saodangBossBtn;
    public GameObject exitCurrentBattleBtn;
    public GameObject batttleLogBtn;
    public GameObject logContent;
    public Text nextCopyContent;
    public float space = 78;
    protected ViewManager viewManager;
    /// <summary>
    /// Hero UIs currently in battle, keyed by hero guid. AddHeroUI adds entries and DeleteHeroUI
    /// removes them; adding a guid that is already present makes Dictionary.Add throw.
    /// </summary>
    public Dictionary<long, View.ViewHeroUI> vhuis = new Dictionary<long, View.ViewHeroUI>();
    public Dictionary<long, View.ViewBuffUI> vbuis = new Dictionary<long, View.ViewBuffUI>();
    /// <summary>
    /// Anchor transforms for the six slots on each side. DoLoad indexes them 0 to 5, so each list
    /// needs at least six entries.
    /// </summary>
    public List<Transform> attackPoss = new List<Transform>(6);
    public List<Transform> defencePoss = new List<Transform>(6);
    /// <summary>
    /// Fixed slot views indexed by the hero's pos. They are reused across battles through Show and
    /// Hide rather than recreated.
    /// </summary>
    ViewHeroUI[] attacks = new View.ViewHeroUI[6];
    ViewHeroUI[] defences = new View.ViewHeroUI[6];
    protected TimeUtil.RecordTimeScale recordTimeScale;
    AudioSource audioSource;

    public virtual void PostLog(StringBuilder sb)
    {
        logCtrl.AddBattleInfoItem(sb);
    }

    
    public virtual void ShowBattlePage()
    {
        UIPageManager.Instance.ClosePagesRetainBottom();
        UIPageManager.Instance.GetPage<MainPage>().ShowBatleSub(null);
    }
    protected override void DoLoad()
    {
        logContent.gameObject.SetActive(false);
        nextCopyContent.text = string.Empty;
        propItem.SetActive(false);
        propItemPool = new GameObjectPool(propItem, 10, propItem.GetInstanceID());
        heroViewUI.SetActive(false);
        // Clones the hidden template for each slot and then hides the clone's view component until
        // a hero is assigned to it.
        for (int i = 0; i < 6; ++i)
        {
            GameObject go = GameObject.Instantiate(heroViewUI) as GameObject;
            go.SetActive(true);
            attacks[i] = go.GetComponent<ViewHeroUI>();
            UnityTools.SetCenterParent(go.transform, attackPoss[i]);
            attacks[i].Hide();

            go = GameObject.Instantiate(heroViewUI) as GameObject;
            go.SetActive(true);
            defences[i] = go.GetComponent<ViewHeroUI>();
            UnityTools.SetCenterParent(go.transform, defencePoss[i]);
            defences[i].Hide();
        }
        UGUIEventListener.Get(battleBossBtn).onClick = new UGUIEventListener.VoidDelegate(OnBattleBossBtn);
        UGUIEventListener.Get(saodangBossBtn).onClick = new UGUIEventListener.VoidDelegate(OnSaodangBossBtn);
        UGUIEventListener.Get(exitCurrentBattleBtn).onClick = new UGUIEventListener.VoidDelegate(OnCurrrentBattleBtn);
        UGUIEventListener.Get(batttleLogBtn).onClick = new UGUIEventListener.VoidDelegate(OnBattleLogBtn);
        UGUIEventListener.Get(exchangeBtn).onClick = new UGUIEventListener.VoidDelegate(OnExchangeCopyBtn);
    }

        
    public void Init(ViewManager viewManager)
    {
        this.viewManager = viewManager;
        skillAnimCtrl.Init(this.viewManager);
    }

    /// <summary>
    /// The time scale comes from the current chapter data. The returned record is kept so
    /// EndBattleCopy can remove exactly this scale.
    /// </summary>
    public virtual void BeginBattleCopy()
    {
        FreshCurrentPageTitle();
        LoadBattleBackGround();
        // Stops any result sound still playing from the previous copy.
        if(audioSource!=null)
        {
            audioSource.Stop();
        } 
        recordTimeScale = TimeUtil.SetTimeScale((float)viewManager.controller.currentCopyData.chapterData.time_scale);
    }

    
    public virtual void EndBattleCopy()
    {
        TimeUtil.DeleteTimeScale(recordTimeScale);
        skillAnimCtrl.EndBattleCopy();
    }

    public void StartSkill(View.ViewOneSkill skill)
    {
        skillAnimCtrl.StartSkill(skill);
    }

    
    public void EndSkill(View.ViewOneSkill skill)
    {
        skillAnimCtrl.EndSkill(skill);
    }

   
    public void TriggerBuff(View.ViewOneBuff buff)
    {
        skillAnimCtrl.TriggerBuff(buff);
    }

    
    public virtual void BeginCopyResult(List<Drop> drops)
    {
        // Plays the win or lose sound only while the page is on screen. The source is kept so the
        // next BeginBattleCopy can stop it.
        if(InScreen)
        {
            if(viewManager.controller.currentExport.isWin)
            {
                audioSource=SoundManager.Instance.PlaySourceClip("audio/ui/zhandoushengli");
            }
            else
            {
                audioSource=SoundManager.Instance.PlaySourceClip("audio/ui/zhandoushibai");
            }
          
        }   
    }

    public override void DoMoveInScreen()
    {
        skillAnimCtrl.InScreen = true;
    }

    public override void DoMoveOutScreen()
    {
        skillAnimCtrl.InScreen = false;
    }

    void FreshCurrentPageTitle()
    {
        string content = viewManager.controller.currentCopyData.chapterData.name;
        pageTitle.text = content;
    }

    void LoadBattleBackGround()
    {

    }

    
    /// <summary>
    /// Chooses which hero the number floats over: the attacker for XIXUE and the defender for every
    /// other prop. That guid must already be in vhuis.
    /// </summary>
    public void ShowExportProp(Battle.Logic.BattleLogicExportProp d, int order)
    {
        View.ViewHeroUI vh = null;
        if (d.propID == DictHeroExportPropEnum.XIXUE)
        {
            vh = vhuis[d.attackGUID];
        }
        else
        {
            vh = vhuis[d.defenceGUID];
        }
        // A pooled item is reparented only when it is not already under the container.
        var showPropItem = propItemPool.Spawn();
        if(showPropItem.transform.parent!=porpItemParent)
        {
            UnityTools.SetParent(showPropItem.transform, porpItemParent);
        }
        switch (d.propID)
        {
           case DictHeroExportPropEnum.DMG:
                vh.ShowDamage((int)d.value);
                break;
            case DictHeroExportPropEnum.ADDHP:
                vh.ShowAddhp((int)d.value);
                break;
            case DictHeroExportPropEnum.XIXUE:
                vh.ShowAddhp((int)d.value);
                break;
            case DictHeroExportPropEnum.DEF:
      
                break;
        }
        showPropItem.transform.position = vh.transform.position;
        TextNumComponent textCtrl = showPropItem.GetComponent<TextNumComponent>();
        textCtrl.Show();
        textCtrl.ShowExportProp(d);
        // Hides the item and returns it to the pool after 1.5 s, which is after the 1.0 s rise
        // below has finished.
        StageMainManager.Instance.timeEventManager.CreateEvent(()=>
        {
            textCtrl.Hide();
            propItemPool.Unspawn(showPropItem);
        }, 1.5);

        // The rise is 80 plus 20 per order, so simultaneous numbers stack: order 0 rises 80 and
        // order 2 rises 120.
        showPropItem.transform.DOLocalMoveY(showPropItem.transform.localPosition.y + 80+20*order,1.0f);
    }

   
    /// <summary>
    /// The slot is chosen by side and bh.pos, so pos must be 0 to 5. The slot's UI is then
    /// registered under the hero's guid.
    /// </summary>
    public ViewHeroUI AddHeroUI(View.ViewHero vh)
    {
        View.ViewHeroUI vhui = null;
        if (vh.isAttack)
        {
            vhui = attacks[vh.bh.pos];
        }
        else
        {
            vhui = defences[vh.bh.pos];
        }
        vhui.Show();
        vhui.Init(vh);
        vhuis.Add(vhui.vh.bh.guid, vhui);
        return vhui;
    }

    public void DeleteHeroUI(View.ViewHero vh)
    {
        
        View.ViewHeroUI vhui = vhuis[vh.bh.guid];
        
        vhui.Hide();
        vhuis.Remove(vh.bh.guid);
    }

    
    /// <summary>
    /// Creates a new GameObject for each buff under this page and binds it to the target's hero UI,
    /// which must already be in vhuis. The buff is tracked in vbuis by buffGUID.
    /// </summary>
    public View.ViewBuffUI LoadBuffUI(View.ViewBuff viewBuff)
    {
        GameObject go = new GameObject("buff");
        go.transform.SetParent(this.transform);
        View.ViewHeroUI vh = vhuis[viewBuff.exBuff.targetGUID];
        View.ViewBuffUI buffUI = go.AddComponent<View.ViewBuffUI>();
        buffUI.Load(viewBuff, vh);

        vbuis.Add(viewBuff.exBuff.buffGUID, buffUI);
        return buffUI;
    }


    /// <summary>
    /// The guid must be present in vbuis. The buff is unloaded, its entry removed and its
    /// GameObject destroyed.
    /// </summary>
    public void UnLoadBuffUI(long guid)
    {
        View.ViewBuffUI buffUI = vbuis[guid];
        buffUI.UnLoad();     
        vbuis.Remove(guid);
        GameObject.Destroy(buffUI.gameObject);
    }

    public void ClearUI()
    {  
    }

    private void OnSaodangBossBtn(GameObject go)
    {        
        UIPageManager.Instance.OpenPage("ExchangeNormalScenePage", "exchange=" + false, saodangBossBtn.transform.position);
    }

    /// <summary>
    /// Boss challenge. It refuses when the chapter's battleNum has reached max_cout, treats the
    /// last copy of the current chapter as the boss, and stops if the view manager will not allow
    /// forcing that copy.
    /// </summary>
    private void OnBattleBossBtn(GameObject go)
    {
        Grow.GrowFullPlayer fullPlayer = Grow.GrowFun.Ins.growFullPlayer;
        List<DictChapterCopy.Model> chapterCopyModels = fullPlayer.CurrentChapterCopyModels;
        Grow.GrowChapter growChapter = fullPlayer.GetGrowChapter(fullPlayer.GetCurrentChapterModel.id);
        if (growChapter.instChapter.battleNum >= growChapter.modelData.max_cout)
        {
            UIBoxManager.Instance.CreatePopMessage("次数不足");
            return;
        }
        var bossCopyId = chapterCopyModels[chapterCopyModels.Count - 1].id;
        if (!viewManager.CouldForceBattleCopyID(bossCopyId))
        {
            return;
        }
        // The boss story plays once per player and chapter. The flag is stored before StoryPage
        // opens, and the forced battle still starts straight after.
        bool storyShown = CacheData.GetStoryId(fullPlayer.instPlayer.id, fullPlayer.GetCurrentChapterModel.id);
        List<DictRenwuStory.Model> storyModels = DictDataManager.Instance.dictRenwuStory.GetModels(fullPlayer.GetCurrentChapterModel.battle_boss_story_id);
        if (!storyShown && storyModels.Count > 0)
        {
            CacheData.SetStoryId(fullPlayer.instPlayer.id, fullPlayer.GetCurrentChapterModel.id);
            StoryPage storyPage = UIPageManager.Instance.OpenPage("StoryPage", string.Empty) as StoryPage;
            storyPage.ShowStoryById(storyModels);
        }
        viewManager.ForceBattleCopyID(bossCopyId);
    }
  
   private void OnExchangeCopyBtn(GameObject go)
   {
        UIPageManager.Instance.OpenPage("ExchangeNormalScenePage", "exchange=" + true, exchangeBtn.transform.position);
   }

   public virtual void OnCurrrentBattleBtn(GameObject go)
   {
        viewManager.ExitBtnBattle();
   }

    public void OnBattleLogBtn(GameObject go)
    {
        if(logContent.activeSelf)
        {
            logContent.gameObject.SetActive(false);
        }
        else
        {
            logContent.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each frame shows the next queued copy. An entry whose model name is empty is shown with the
    /// boss prompt instead.
    /// </summary>
    void Update()
    {
        RequestCopy requestCopyData = viewManager.PeekNextRequestCopy();
        if(requestCopyData!=null)
        {
            if(string.IsNullOrEmpty(requestCopyData.modelData.name))
            {
                nextCopyContent.text = "即将挑战BOSS";
            }
            else
            {
                nextCopyContent.text = "即将挑战" + requestCopyData.modelData.name;
            }           
        }
        else
        {
            nextCopyContent.text = string.Empty;
        }

    }

    public virtual void ShowBattleResult(List<Drop> drops)
    {

    }
}
