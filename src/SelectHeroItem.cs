/*
 * Shows one hero in a scrolling list with its stars, its red tip and, for a hero not owned, either
 * a ready-to-summon label or fragment progress. Drag events are passed on to the parent ScrollRect
 * so the list still scrolls when a drag starts on a cell. Pointer callbacks receive positions
 * converted into UI space. Init must run before Fresh, because growHero is looked up from
 * currentPid and model.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using MILAREL.UI;

public class SelectHeroItem : CommonModelComponent, IPointerClickHandler,IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    public GameObject notHadItem;

    public Text notHadText;
    public StarComponent starComponent;
    public GameObject redTip;

    public Slider slider;
    public Text hpRemained;

    public long currentPid;
    public DictHeroHero.Model model;


    public Action<SelectHeroItem> onClick;
    public Action<SelectHeroItem, Vector2> onDrag;
    public Action<SelectHeroItem, Vector2> onPointerDown;
    public Action<SelectHeroItem> onPointerUp;

    public Grow.GrowHero growHero
    {
        // Looked up again on every access, with no caching, and null when that player does not own
        // the hero.
        get { return Grow.GrowFun.Ins.players[currentPid].GetGrowHero(model.id); }
    }


    public void Init(long pid,DictHeroHero.Model hero)
    {
        currentPid = pid;
        model = hero;
        SetOut(model);
        // Resets the tip, the not-owned panel and the stars; Fresh sets their real state later.
        redTip.SetActive(false);
        notHadItem.gameObject.SetActive(false);
        starComponent.ClearStars();
    }

    public void ClearUI()
    {
        this.starComponent.ClearStars();
    }

    

    public void Fresh()
    {
        if (growHero == null)
        {
            redTip.SetActive(false);
            notHadItem.gameObject.SetActive(true);

            Grow.GrowGood good = Grow.GrowFun.Ins.players[currentPid].GetGrowGood(model.star_up_good_id);
            int num = 0;
            if (good != null)
            {
                num = good.instGood.goodNum;
            }
            else
            {
                num = 0;
            }

            // When enough fragments are held, the label reads as summonable; otherwise it shows
            // held/needed, e.g. "30/50".
            if (num >=model.summon_cost_good_num)
            {
                notHadText.text = "可召唤";
            }
            else
            {
                notHadText.text = num + "/" + model.summon_cost_good_num;
            }

            this.starComponent.FreshStars(0);
        }
        else
        {
            redTip.SetActive(growHero.heroTip);
            notHadItem.gameObject.SetActive(false);
            this.starComponent.FreshStars(growHero.instHero.starLev);
        }

    }

    #region UI事件
    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {

            onClick(this);
        }
       
    }
    public void OnDrag(PointerEventData eventData)
    {
        // Requires a ScrollRect ancestor, which is looked up again on each event, so the list
        // scrolls even though this cell handles the drag.
        ScrollRect sr = GetComponentInParent<ScrollRect>();
        sr.OnDrag(eventData);
        if (onDrag != null)
        {
            // Maps screen pixels to UI units centred on the screen: on a 1920-wide screen, x 960
            // gives 0 and x 1920 gives half the UI width.
            float worldquanX = ((float)eventData.position.x / Screen.width - 0.5f) * UIManager.Instance.GetUIWidth();
            float worldquanY = ((float)eventData.position.y / Screen.height - 0.5f) * UIManager.Instance.GetUIHeight();
            onDrag(this, new Vector2(worldquanX, worldquanY));
        }
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        ScrollRect sr = GetComponentInParent<ScrollRect>();
        sr.OnBeginDrag(eventData);
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        ScrollRect sr = GetComponentInParent<ScrollRect>();
        sr.OnEndDrag(eventData);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointerDown != null)
        {
            float worldquanX = ((float)eventData.position.x / Screen.width - 0.5f) * UIManager.Instance.GetUIWidth();
            float worldquanY = ((float)eventData.position.y / Screen.height - 0.5f) * UIManager.Instance.GetUIHeight();
            onPointerDown(this, new Vector2(worldquanX, worldquanY));
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (onPointerUp != null)
        {
            onPointerUp(this);
        }
    }
    #endregion

    /// <summary>
    /// 选中
    /// </summary>
    public void SelectItem()
    {
        // Expects a child named "select" that serves as the highlight.
        transform.Find("select").gameObject.SetActive(true);
    }
    /// <summary>
    /// 未选中
    /// </summary>
    public void UnSelectItem()
    {
        transform.Find("select").gameObject.SetActive(false);
    }

    public void HideHpPart()
    {
        // Scaling to zero hides the health bar and its text while keeping their objects active.
        slider.transform.localScale = Vector3.zero;
        hpRemained.transform.localScale = Vector3.zero;
    }
    public void ShowHpPart()
    {
        slider.transform.localScale = Vector3.one;
        hpRemained.transform.localScale = Vector3.one;
    }
}
