/*
 * One selectable hero-collection copy in the picker grid. It shows the copy's first enemy hero and
 * reports a selection through the callback given to Init when its detail button is clicked.
 * Clicking the item itself opens a hero preview.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MILAREL.UI;

public class ChapterHeroCollectionSelectItem : MonoBehaviour, IPointerClickHandler
{
    public CommonModelComponent heroIcon;
    public GameObject checkDetail;
    string copyId;
    Action<ChapterHeroCollectionSelectItem> onClick;
    public DictChapterCopy.Model copyModel
    {
        get
        {
            return DictDataManager.Instance.dictChapterCopy.GetModel(copyId);
        }
    }

    void Awake()
    {
        // Assigned rather than added, so this is the detail button's only click handler.
        UGUIEventListener.Get(checkDetail).onClick = (go) =>
        {
            if (onClick != null)
            {
                onClick(this);
            }
        };
    }

    public void Init(string randomCopyId, Action<ChapterHeroCollectionSelectItem> onSelect)
    {
        copyId = randomCopyId;
        onClick = onSelect;
        var enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(copyModel.enemy_id[0]);
        var heroModel = DictDataManager.Instance.dictHeroHero.GetModel(enemyModel.hero_id);
        heroIcon.SetHeroPic(heroModel);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        var enemyModel = DictDataManager.Instance.dictChapterEnemy.GetModel(copyModel.enemy_id[0]);
        // Passes the enemy's hero id as a heroId option, plus the item's position, to the preview
        // page.
        UIPageManager.Instance.OpenPage("PreViewHeroPage", "heroId=" + enemyModel.hero_id, transform.position);
    }
}
