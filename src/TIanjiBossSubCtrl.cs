/*
 * Drives a floor-by-floor boss ladder on the first chapter of type tianji_boss. The chapter's
 * copyOrder picks the current floor. FreshUI builds a BattleInput for that floor and fills the
 * enemy and player slots from it. Reset and battle both send a cloned chapter record through
 * GrowNet and act only when the reply reports success.
 */
using UnityEngine;
using Grow;
using System.Collections.Generic;
using UnityEngine.UI;
using Battle.Input;
using MILAREL.UI;

public class TIanjiBossSubCtrl : MonoBehaviour
{
    public Text copyReward;
    public Text copyIndex;
    public Text remainedCount;

    public HeroHpItem[] enemys;
    public HeroHpItem[] players;

    public GameObject resetBtn;
    public GameObject battleBtn;
    public GameObject exchangeBtn;

    /// <summary>
    /// Fetched from the dictionary on every access; index 0 is the chapter this controller works
    /// on.
    /// </summary>
    List<DictChapterChapter.Model> chapters
    {
        get
        {
          return  DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.tianji_boss);
        }
    }

    /// <summary>
    /// Built by FreshUI and read by OnBattleBtn, so Show must have run before a battle is started.
    /// </summary>
    BattleInput bi;

    GrowChapter gc
    {
        get
        {
            return GrowFun.Ins.growFullPlayer.GetGrowChapter(chapters[0].id);
        }
    }

    /// <summary>
    /// True once copyOrder reaches the floor count, e.g. 10 floors and copyOrder 10.
    /// </summary>
    public bool pataDone
    {
        get
        {
            var copies = DictDataManager.Instance.dictChapterCopy.GetModels(chapters[0].id);
            if (copies.Count > gc.instChapter.copyOrder)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// copyOrder is a zero-based floor index; past the end the last floor is used, so with 10
    /// floors an order of 10 still gives index 9.
    /// </summary>
    public DictChapterCopy.Model currentCopyModel
    {
        get
        {
            var copies = DictDataManager.Instance.dictChapterCopy.GetModels(gc.modelData.id);
            if (copies.Count > gc.instChapter.copyOrder)
            {
                return copies[gc.instChapter.copyOrder];
            }
            else
            {
                return copies[copies.Count-1];
            }
        }
    }


    void Awake()
    {
       
        UGUIEventListener.Get(resetBtn).onClick = OnResetBtn;

        UGUIEventListener.Get(battleBtn).onClick =OnBattleBtn;

     UGUIEventListener.Get(exchangeBtn).onClick=OnExchangeBtn;
    }

    

    void OnResetBtn(GameObject go)
    {
     UIBoxManager.Instance.CreatYesAndNoBox("是否重置？重置后下次将重新开始挑战!", OnResetCopyOrder);
    }
    void OnResetCopyOrder(bool bo)
    {
        if (bo)
        {
            // Each reset uses one of max_cout attempts counted in battleNum; with max_cout 3 and
            // battleNum 3 the reset is refused.
            if (gc.instChapter.battleNum >= gc.modelData.max_cout)
            {
                UIBoxManager.Instance.CreatePopMessage("次数不足,无法重置");
                return;
            }
            Com.Communication.CSSyncInstData csData = new Com.Communication.CSSyncInstData();

            // The change goes into a deep clone: copyOrder back to 0 and battleNum up by one, with
            // the stored battle list prop emptied.
            var cloneData = ProtoBuf.Serializer.DeepClone(gc.instChapter);
            cloneData.copyOrder = 0;
            cloneData.battleNum++;
            csData.updateInstChapters.Add(cloneData);
            GrowNet.SetPlayerStringPropVal(csData, "tianji_boss_battle_list", string.Empty);

            GrowNet.PushSyncInstData(csData, GrowNet.CSMessageType.tianji_boss_reset, (obj) =>
             {
                 if (obj)
                 {
                     FreshUI();
                 }
               
             },true);
             
        }

    }
    void OnExchange( bool bo)
    {
        if (bo)
        {
            UIPageManager.Instance.OpenPage("SetFormationPage", "formationType=" + (int)DictFormationTypeEnum.tianji_boss, exchangeBtn.transform.position);
        }
      
    }

    void OnBattleBtn(GameObject go)
       {
           // Checks run in order: a cleared ladder offers a reset, then player level, fallen
           // heroes, the mijing manager's own check and an empty formation; any failure stops
           // before a request is sent.
           if (pataDone)
           {
               UIBoxManager.Instance.CreatYesAndNoBox("确定", "取消", "已通关，是否重置？",  OnResetCopyOrder, false);
               return;
           }
           if (gc.modelData.level_limit > GrowFun.Ins.growFullPlayer.playerLev)
           {
               UIBoxManager.Instance.CreatePopMessage("" + gc.modelData.level_limit + "级才能挑战");
               return;
           }
   
           foreach (var iter in bi.attacks)
           {
               if (iter.hpPercent <= 0)
               {
                       UIBoxManager.Instance.CreatYesAndNoBox("已阵亡角色无法再次战斗，请更换阵型",OnExchange);
                   return;
               }
           }
           if (!StageMainManager.Instance.mijingManager.CouldForceBattleCopyID(currentCopyModel.id))
           {
    
               return;
           }


           if (bi.attacks.Count == 0)
           {

               UIBoxManager.Instance.CreatYesAndNoBox("无上阵英雄，无法继续挑战，请更换阵型", OnExchange);

               return;
           }

           Com.Communication.CSSyncInstData csData = new Com.Communication.CSSyncInstData();

           // The chapter is sent unchanged; the battle starts only after the server accepts it.
           var cloneData = ProtoBuf.Serializer.DeepClone(gc.instChapter);
           csData.updateInstChapters.Add(cloneData);

         
           GrowNet.PushSyncInstData(csData, GrowNet.CSMessageType.tianji_boss_battle, (obj) =>
           {
               if (obj)
               {
                   StageMainManager.Instance.mijingManager.ForceBattleCopyID(currentCopyModel.id);

                   StageMainManager.Instance.mijingManager.battlePage.ShowBattlePage();



               }

           },true);
       }

    void OnExchangeBtn(GameObject go)
    {
        UIPageManager.Instance.OpenPage("SetFormationPage", "formationType="+(int)DictFormationTypeEnum.tianji_boss);
    }
    public void Show()
    {
        gameObject.SetActive(true);
        FreshUI();
    }

    void FreshUI()
    {
        var list = DictDataManager.Instance.dictChapterCopy.GetModels(chapters[0].id);

        DictChapterCopy.Model copyModel = currentCopyModel;




        bi = new BattleInput();


        // After Init from a RequestCopy of the current floor, the BattleInput holds the defences
        // and attacks shown below.
        RequestCopy rc = new RequestCopy(copyModel.id);
        bi.Init(rc);

        foreach (var iter1 in enemys)
        {
            iter1.Hide();
        }

        // Every slot is hidden first, then shown by each hero's pos, so pos must index into enemys
        // or players; unused slots stay hidden.
        foreach (var iter1 in bi.defences)
        {
            enemys[iter1.pos].Show();

            enemys[iter1.pos].Init(iter1);
        }

        foreach (var iter1 in players)
        {
            iter1.Hide();
        }

        foreach (var iter1 in bi.attacks)
        {
            players[iter1.pos].Show();
            players[iter1.pos].Init(iter1);
        }

        // Remaining attempts are max_cout minus battleNum, e.g. 3 - 1 shows 2.
        remainedCount.text = "今日剩余次数：" + (gc.modelData.max_cout- gc.instChapter.battleNum);
        copyReward.text = copyModel.drop;
        copyIndex.text = copyModel.name + " 第" + copyModel.order + "层" + "（共" + list.Count + "层）";
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Rebuilds after a covering page such as the formation page closes, so changes made there
    /// appear.
    /// </summary>
    public void DoOnCoverPageRemove()
    {
        FreshUI();
    }
}
