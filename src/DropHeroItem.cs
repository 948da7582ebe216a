/*
 * A drag-and-drop slot that shows one hero's picture at one formation position. SetHero stores the
 * slot index and hero id, and an empty id leaves the slot blank with its picture hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MILAREL.UI;

public class DropHeroItem : DragAndDropComponent
{
    public CommonModelComponent dropHeroItem;
    public GameObject framePos;

    public string heroId { get; private set; }

    public int posIndex
    {
        get; private set;
    }

    /// <summary>
    /// A null or empty heroId is stored as string.Empty, so callers comparing heroId never see
    /// null. A non-empty id also loads that hero's picture from the hero dictionary.
    /// </summary>
    public void SetHero(string heroId, int posIndex)
    {
        this.posIndex = posIndex;
        if (string.IsNullOrEmpty(heroId)){
            this.heroId = string.Empty;
            HideHero();
        }else{
            this.heroId = heroId;
            ShowHero();
            dropHeroItem.SetHeroPic (DictDataManager.Instance.dictHeroHero.GetModel (this.heroId));
        }
        Mask0(false);
    }

    public void HideHero(){
        dropHeroItem.gameObject.SetActive(false);
    }
    public void ShowHero(){
        dropHeroItem.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the picture but leaves heroId unchanged, so the slot still reports its hero.
    /// </summary>
    public void Mask(){
        HideHero();
        Mask0(true);
    }

    public void Mask0(bool mask){
    }
}
