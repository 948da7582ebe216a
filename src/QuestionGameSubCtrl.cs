/*
 * Runs a daily quiz kept in player props: question_id holds the current question, question_index
 * counts today's attempts and question_ok_count today's correct answers. FreshUI rebuilds the
 * question and one answer row per option from these. The confirm button checks the daily cap, then
 * sends one sync that counts the attempt, counts a match as correct and stores a randomly drawn
 * next question id; the reply runs FreshUI again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Com.Communication;
using MILAREL.UI;
using Grow;

public class QuestionGameSubCtrl : MonoBehaviour
{
    public Text questionOkCount;

    public Text currrentWencaival;
    public Text currentQuestionIndex;

    public Text questionAuthor;
    public Text questionContent;
    public GameObject questionItem;

    public UIToggleGroupComponent toggleComponent;
    public Text questionGameDetail;
    public GridLayoutGroup grid;
    public GameObject okBtn;

    /// <summary>
    /// Zero-based index of the chosen answer from the toggle group; questionAnswer is one-based,
    /// hence the - 1 in the check.
    /// </summary>
    int selectQuestionIndex;
    DictSystemQuestion.Model questionModel;
    /// <summary>
    /// Answer rows created by FreshUI; ClearUI destroys them before each rebuild.
    /// </summary>
    List<GameObject> questions = new List<GameObject>();

    void Awake()
    {
        UGUIEventListener.Get(okBtn).onClick = (go) =>
        {
            var maxCount=  Grow.GrowFun.Ins.growFullPlayer.instPlayerProps["question_index"];
            var modelMax = DictDataManager.Instance.dictSystemConfig.GetModel("max_question_count");
            // The cap compares today's question_index count with max_question_count from the
            // system config, so 10 attempts against a cap of 10 stop further answers.
            if (maxCount.instPlayerProp.dayliCount >= int.Parse( modelMax.val))
            {
                UIBoxManager.Instance.CreatePopMessage("本日科举答题已达到上限，请明日继续");
                return;
            }

            CSSyncInstData csData = new CSSyncInstData();


            if (questionModel.questionAnswer - 1 != selectQuestionIndex)
            {
                GrowNet.AddPlayerPropCount(csData, "question_index", 1);
                // The next question is drawn at random over the whole dictionary list, so the same
                // question can come up again.
                var index = GrowFun.Ins.randomUtil.Range(0, DictDataManager.Instance.dictSystemQuestion.getList().Count);
                var model = DictDataManager.Instance.dictSystemQuestion.getList()[index];
                GrowNet.SetPlayerLongPropVal(csData, "question_id", model.id);
                UIBoxManager.Instance.CreatePopMessage("答题错误");
            }
            else
            {
                GrowNet.AddPlayerPropCount(csData, "question_ok_count", 1);
                GrowNet.AddPlayerPropCount(csData, "question_index", 1);
                var index = GrowFun.Ins.randomUtil.Range(0, DictDataManager.Instance.dictSystemQuestion.getList().Count);
                var model = DictDataManager.Instance.dictSystemQuestion.getList()[index];
                GrowNet.SetPlayerLongPropVal(csData, "question_id", model.id);
                UIBoxManager.Instance.CreatePopMessage("答题正确");
            }

            GrowNet.PushSyncInstData(csData, GrowNet.CSMessageType.keji_kaoshi_dati, (Com.Communication.SCSyncInstData obj) =>
            {
                FreshUI();

            }, true);
        };
    }

    public void Show()
    {
        gameObject.SetActive(true);
        FreshUI();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }


    void FreshUI()
    {
        ClearUI();
        currrentWencaival.text = "当前文采：" + GrowFun.Ins.growFullPlayer.growSimplePlayer.wencai_val;

        var max= DictDataManager.Instance.dictSystemConfig.GetModel("max_question_count");
        var c1 = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps["question_ok_count"];
        var c2 = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps["question_index"];

        var c3 = Grow.GrowFun.Ins.growFullPlayer.instPlayerProps["question_id"];

        questionOkCount.text = "答对数量："+ c1.instPlayerProp.dayliCount + "/" +int.Parse( max.val);

        // The question id is stored in the prop's totalCount; if no question has that id,
        // NetQuestionUtil picks one and calls FreshUI again, and this pass stops here.
        questionModel = DictDataManager.Instance.dictSystemQuestion.GetModel((int)c3.instPlayerProp.totalCount);
        if (questionModel == null)
        {
            NetQuestionUtil.RandomQuestionId(FreshUI);
            return;
        }
        // The question number is today's attempts plus one, so after 2 attempts it reads 3.
        currentQuestionIndex.text = "第" + (c2.instPlayerProp.dayliCount + 1)+"题";
        questionAuthor.text = questionModel.zuozhe;
        questionContent.text = questionModel.title;
        questionGameDetail.text = DictDataManager.Instance.dictSystemConfig.GetModel("question_game_detail").val;
        int index = 1;
        foreach (var iter in questionModel.answers)
        {
            // Answers are numbered from 1 in stored order, matching the one-based questionAnswer.
            GameObject newItem = GameObject.Instantiate(questionItem) as GameObject;

            newItem.SetActive(true);
            UnityTools.SetCenterParent(newItem.transform, grid.transform);
            questions.Add(newItem);

            var text = newItem.GetComponentInChildren<Text>();
            text.text = index+". "+iter;
            index++;
        }

        // The toggle group is loaded only after the rows exist, then opened on index 0, the first
        // answer.
        toggleComponent.DoLoad(OnClick);

        toggleComponent.OpenWithToggleIndex(0);
    }

    void ClearUI()
    {
        foreach (var iter in questions)
        {
            GameObject.DestroyImmediate(iter);
        }

        questions.Clear();
    }

    void OnClick(int index)
    {
        selectQuestionIndex = index;
    }

    public void DoOnCoverPageRemove()
    {
     
    }
}
