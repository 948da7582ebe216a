/*
 * Dialogue page that steps through a list of story entries, one per click on the next button, and
 * pushes a zero time scale while open. ShowStoryById shows the first entry, and each click shows
 * the next. When the list runs out, Close runs and DoClose removes the time scale record pushed in
 * DoOpen.
 */
using UnityEngine;
using System.Collections.Generic;
using MILAREL.UI;
using UnityEngine.UI;

public class StoryPage : UIPage
{
    public Text content;
    public RawImage leftHead;
    public Text leftName;
    public RawImage rightHead;
    public Text rightName;
    public GameObject netxBtn;
    TimeUtil.RecordTimeScale recordScale; 
    List<DictRenwuStory.Model> currentSubDetails;
    public int currentIndex;
    public System.Action<string> onShowDone;

    public override void DoLoad()
    {
        UGUIEventListener.Get(netxBtn).onClick += OnNextSubDetailBtn;
    }

    protected override void DoOpen()
    {
        recordScale=TimeUtil.SetTimeScale(0);
    }

    protected override void DoClose()
    {
        TimeUtil.DeleteTimeScale(recordScale);
    }


    /// <summary>
    /// The list must not be empty, because StartShowStory reads its first entry straight away.
    /// </summary>
    public void ShowStoryById(List<DictRenwuStory.Model> currentSubDetailsData)
    {
        currentSubDetails = currentSubDetailsData;
        currentIndex = 0;      
        this.onShowDone = onShowDone;
        StartShowStory();
    }

    void EndShowStory()
    {
        Close();
    }

    void StartShowStory()
    {
        this.gameObject.SetActive(true);
        ShowSubStoryDetail(currentSubDetails[currentIndex++]);
    }

    void StopShowStory()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Entries whose heroId is "player" appear on the left with the player's main hero; all others
    /// appear on the right with the listed hero. An unknown hero id logs an error, blanks the name
    /// and leaves the previous portrait in place.
    /// </summary>
    void ShowSubStoryDetail(DictRenwuStory.Model storyModel)
    {
        RawImage head;
        Text nameText;
        string heroId = "hero-6";
        if(storyModel.heroId=="player")
        {
            ShowContentSide(true);
            head = leftHead;
            nameText = leftName;
            heroId = Grow.GrowFun.Ins.growFullPlayer.instPlayer.mainHeroId;
        }
        else
        {
            ShowContentSide(false);
            head = rightHead;
            nameText = rightName;
            heroId = storyModel.heroId;
        }
        DictHeroHero.Model heroModel = DictDataManager.Instance.dictHeroHero.GetModel(heroId);
        if(heroModel==null)
        {
            Debug.LogError("errorid:" + heroId);
            nameText.text = string.Empty;
        }
        else
        {
            head.texture = TextureManager.Instance.GetMainTex("HeroPic/" + heroModel.resoure_name);
            nameText.text = heroModel.name;
        }
        content.text = storyModel.content;
    }

    void ShowContentSide(bool isplayer)
    {
        this.leftHead.gameObject.SetActive(isplayer);
        this.leftName.gameObject.SetActive(isplayer);
        this.rightHead.gameObject.SetActive(!isplayer);
        this.rightName.gameObject.SetActive(!isplayer);
    }

    /// <summary>
    /// currentIndex already points past the shown entry, so it equals Count once the last entry is
    /// on screen, and the next click closes the page.
    /// </summary>
    private void OnNextSubDetailBtn(GameObject go)
    {
        if(currentIndex>=currentSubDetails.Count)
        {
            EndShowStory();
        }
        else
        {
            ShowSubStoryDetail(currentSubDetails[currentIndex++]);
        }
    }
}
