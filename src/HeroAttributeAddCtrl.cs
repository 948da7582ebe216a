/*
 * Lets the player spend a hero's saved attribute points across three stats, then submit or refund
 * them through the network layer. Each AttributeAddItem row shows one stat's current value and its
 * pending count. It turns clicks and held presses on its plus and minus buttons into calls back to
 * HeroAttributeAddCtrl, which checks the point budget and then calls Add or Des on that row.
 * ShowHero must run before the buttons are used, because it sets currentHeroId, which growData and
 * modelData look up, and it wires each row's callbacks through Init. The confirm, recommend and
 * reset handlers work on a deep clone of the hero's instance data and push it as a sync request,
 * refreshing the owning sub page when the reply is positive.
 */
using System;
using System.Linq;
using Com.Communication;
using Grow;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

/// <summary>
/// One stat row. It holds the pending point count in hadSelect and turns button input into onAdd
/// and onDes calls. It never checks the shared budget itself; the owner's callbacks do that.
/// </summary>
public class AttributeAddItem : MonoBehaviour
{
    public GameObject addBtn;
    public GameObject desBtn;
    public Text currentAddNum;
    public Text currentNum;
    /// <summary>
    /// Points chosen for this stat in the current session and not yet submitted. Init resets it to
    /// zero and SetSelect overwrites it.
    /// </summary>
    public int hadSelect = 0;
    public Action<AttributeAddItem> onAdd;
    public Action<AttributeAddItem> onDes;
    /// <summary>
    /// Seconds a button must be held before auto-repeat begins.
    /// </summary>
    public const float pressStartDuration = 0.5f;
    /// <summary>
    /// Seconds since the current press began. The click handlers read it to tell a long hold from a
    /// tap.
    /// </summary>
    public float pressTimer;
    /// <summary>
    /// True when the held button is the add button, false when it is the decrease button.
    /// </summary>
    public bool pressAddOrDes;
    public bool pressing;
    /// <summary>
    /// Number of repeats already fired during the current hold, so Update fires each 0.1 s step
    /// only once.
    /// </summary>
    public int pressCounter;

    /// <summary>
    /// Resets the pending count to zero and shows the base value with one decimal, so 12.345 shows
    /// as "12.3". It assigns the button handlers with = rather than adding them.
    /// </summary>
    public void Init(double shenfa, Action<AttributeAddItem> onAddd, Action<AttributeAddItem> onDesc)
    {
        onAdd = onAddd;
        onDes = onDesc;
        hadSelect = 0;
        currentNum.text = shenfa.ToString("F1");
        currentAddNum.text = hadSelect.ToString();

        UGUIEventListener.Get(addBtn).onClick = (go) =>
                                                {
                                                    // A click that arrives after a hold longer than
                                                    // pressStartDuration is ignored, so it does not add
                                                    // one more point on top of the repeats Update
                                                    // already fired.
                                                    if (pressTimer > pressStartDuration)
                                                    {
                                                        return;
                                                    }
                                                    if (onAdd != null)
                                                    {
                                                        onAdd(this);
                                                    }
                                                };
        // Press down starts the hold timer in add mode. Release only clears pressing and leaves
        // pressTimer as it is, so the following click can still see how long the hold lasted.
        UGUIEventListener.Get(addBtn).onPress = (bo) =>
                                                {
                                                    if (bo)
                                                    {
                                                        pressTimer = 0;
                                                        pressCounter = 0;
                                                        pressing = true;
                                                        pressAddOrDes = true;
                                                    }
                                                    else
                                                    {
                                                        pressing = false;
                                                    }
                                                };
        UGUIEventListener.Get(desBtn).onClick = (go) =>
                                                {
                                                    if (pressTimer > pressStartDuration)
                                                    {
                                                        return;
                                                    }

                                                    // Decreases only while this row has pending points,
                                                    // so the row cannot go below zero even when the
                                                    // shared total is above zero.
                                                    if (onDes != null && hadSelect > 0)
                                                    {
                                                        onDes(this);
                                                    }
                                                };
        UGUIEventListener.Get(desBtn).onPress = (bo) =>
                                                {
                                                    if (bo)
                                                    {
                                                        pressTimer = 0;
                                                        pressCounter = 0;
                                                        pressing = true;
                                                        pressAddOrDes = false;
                                                    }
                                                    else
                                                    {
                                                        pressing = false;
                                                    }
                                                };
    }

    /// <summary>
    /// Drives auto-repeat. After 0.75 s held, (0.75 - 0.5) / 0.1 = 2.5 floors to 2, so with
    /// pressCounter at 0 one callback fires and pressCounter jumps to 2. Before 0.5 s the count is
    /// clamped to 0 and nothing fires. At most one callback fires per frame.
    /// </summary>
    private void Update()
    {
        if (pressing)
        {
            // Unscaled time keeps auto-repeat running even when the game's time scale is changed.
            pressTimer += Time.unscaledDeltaTime;
            int count = Mathf.Max(0,
                Mathf.FloorToInt((pressTimer - pressStartDuration)/0.1f));
            if (count > pressCounter)
            {
                pressCounter = count;
                if (pressAddOrDes)
                {
                    // onAdd and onDes are called here without a null check, so Init must have run
                    // before any hold starts.
                    onAdd(this);
                }
                else
                {
                    if (hadSelect > 0)
                    {
                        onDes(this);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Only updates the count and its label. The owner has already checked the budget before
    /// calling this.
    /// </summary>
    public void Add(int num)
    {
        hadSelect += num;
        currentAddNum.text = hadSelect.ToString();
    }

    public void Des(int num)
    {
        hadSelect -= num;
        currentAddNum.text = hadSelect.ToString();
    }

    /// <summary>
    /// Sets an absolute pending count; the recommend button uses it.
    /// </summary>
    public void SetSelect(int addShenfa)
    {
        hadSelect = addShenfa;
        currentAddNum.text = hadSelect.ToString();
    }
}

/// <summary>
/// Panel controller for distributing a hero's savePoint. hadSelectPoint is the total pending across
/// the three rows and is kept between 0 and savePoint.
/// </summary>
public class HeroAttributeAddCtrl : MonoBehaviour
{
    public MainHeroAttributeSubPage subPage;
    public AttributeAddItem jingu;
    public AttributeAddItem shenfa;
    public AttributeAddItem neili;
    public Text remaindePoint;
    public GameObject okBtn;
    public GameObject cancleBtn;
    public GameObject tuijianBtn;
    public GameObject resetBtn;
    public string currentHeroId;
    /// <summary>
    /// Sum of the rows' pending counts. OnAdd, OnDesc and the recommend handler keep it in step
    /// with the rows.
    /// </summary>
    public int hadSelectPoint;

    /// <summary>
    /// Looked up from currentHeroId on every access, so it always reflects the grow data as it is
    /// at that moment.
    /// </summary>
    public GrowHero growData
    {
        get { return GrowFun.Ins.growFullPlayer.GetGrowHero(modelData.id); }
    }

    public DictHeroHero.Model modelData
    {
        get { return DictDataManager.Instance.dictHeroHero.GetModel(currentHeroId); }
    }

    void Awake()
    {
        // Commits the pending distribution. It clones instHero so local data stays unchanged until
        // the server answers, subtracts the pending total from savePoint, adds each row's count to
        // its stat, and sends the result with the fenpai_shuxing_dian message type.
        UGUIEventListener.Get(okBtn).onClick = (go) =>
                                               {
                                                   if (growData.instHero.savePoint <= 0)
                                                   {
                                                       return;
                                                   }
                                                   PBInstHero hero = ProtoBuf.Serializer.DeepClone(growData.instHero);
                                                   hero.savePoint -= hadSelectPoint;
                                                   hero.addJingu += jingu.hadSelect;
                                                   hero.addNeili += neili.hadSelect;
                                                   hero.addShenfa += shenfa.hadSelect;
                                                   CSSyncInstData request = new CSSyncInstData()
                                                                            {
                                                                                updateInstHeros = {hero}
                                                                            };
                                                   GrowNet.PushSyncInstData(request,
                                                       GrowNet.CSMessageType.fenpai_shuxing_dian,
                                                       (obj) =>
                                                       {
                                                           // When the callback reports true, the sub page
                                                           // redraws the hero and the owning hero page
                                                           // refreshes its collection list.
                                                           if (obj)
                                                           {
                                                               subPage.ShowHero();
                                                               (subPage.owner as MainHeroSubPage)
                                                                   .FreshCollectionHeros();
                                                           }
                                                       }, true);
                                               };
        UGUIEventListener.Get(cancleBtn).onClick = (go) =>
                                                   {
                                                       // Discards the pending choices by re-running
                                                       // ShowHero for the same hero.
                                                       ShowHero(currentHeroId);
                                                   };
        // Recommend splits all saved points in proportion to the hero's three _lev values,
        // rounding each share up. The loop below then trims shares until their sum fits within
        // savePoint.
        UGUIEventListener.Get(tuijianBtn).onClick = (go) =>
                                                    {
                                                        if (growData.instHero.savePoint <= 0)
                                                        {
                                                            return;
                                                        }
                                                        // Example: levels shenfa 3, neili 2, jingu 1 (sum 6)
                                                        // with savePoint 10 give ceil(5.0) = 5, ceil(3.33) =
                                                        // 4 and ceil(1.67) = 2, for a total of 11. The loop
                                                        // takes one point from shenfa, reaching 10, and
                                                        // stops.
                                                        double sum = modelData.shenfa_lev + modelData.neili_lev +
                                                                     modelData.jingu_lev;
                                                        int addShenfa =
                                                            Mathf.CeilToInt(
                                                                (float)
                                                                    ((modelData.shenfa_lev*1.0/sum)*
                                                                     growData.instHero.savePoint));
                                                        int addNeili =
                                                            Mathf.CeilToInt(
                                                                (float)
                                                                    ((modelData.neili_lev*1.0/sum)*
                                                                     growData.instHero.savePoint));
                                                        int addJingu =
                                                            Mathf.CeilToInt(
                                                                (float)
                                                                    ((modelData.jingu_lev*1.0/sum)*
                                                                     growData.instHero.savePoint));

                                                        int addNum = 0;
                                                        while (true)
                                                        {
                                                            addNum = addShenfa + addNeili + addJingu;
                                                            if (addNum > growData.instHero.savePoint)
                                                            {
                                                                addShenfa -= 1;
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                            addNum = addShenfa + addNeili + addJingu;
                                                            if (addNum > growData.instHero.savePoint)
                                                            {
                                                                addNeili -= 1;
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                            addNum = addShenfa + addNeili + addJingu;
                                                            if (addJingu > growData.instHero.savePoint)
                                                            {
                                                                addNeili -= 1;
                                                            }
                                                            else
                                                            {
                                                                break;
                                                            }
                                                        }
                                                        // All saved points are now treated as assigned, so
                                                        // the remaining count shows 0.
                                                        hadSelectPoint = growData.instHero.savePoint;
                                                        remaindePoint.text =
                                                            (growData.instHero.savePoint - hadSelectPoint).ToString();
                                                        shenfa.SetSelect(addShenfa);
                                                        neili.SetSelect(addNeili);
                                                        jingu.SetSelect(addJingu);

                                                        // Recommend stays hidden and cancel stays shown
                                                        // until ShowHero restores them.
                                                        tuijianBtn.SetActive(false);
                                                        cancleBtn.SetActive(true);
                                                    };
            // Reset asks for confirmation first; OnResetCall receives the user's answer.
            UGUIEventListener.Get(resetBtn).onClick = (go) =>
                                                    {
                                                       UIBoxManager.Instance.CreatYesAndNoBox("重置后所有当前属性清零并返还,是否花费100灵石重置属性点?",OnResetCall);
                                                    };
    }

    /// <summary>
    /// On confirmation, moves every point already added to the three stats back into savePoint and
    /// clears the adds. Example: savePoint 2 with adds 3, 4 and 5 becomes savePoint 14 with all
    /// adds 0. The same request deducts 100 of the "ruby" prop and is sent as reset_shuxing_dian.
    /// </summary>
    private void OnResetCall(bool bo)
    {
        if (bo)
        {
            PBInstHero hero = ProtoBuf.Serializer.DeepClone(growData.instHero);
            hero.savePoint += hero.addJingu;
            hero.savePoint += hero.addNeili;
            hero.savePoint += hero.addShenfa;
            hero.addJingu = 0;
            hero.addNeili = 0;
            hero.addShenfa = 0;
            CSSyncInstData request = new CSSyncInstData();
            request.updateInstHeros.Add(hero);
            GrowNet.AddPlayerPropCount(request, "ruby", -100L);
            GrowNet.PushSyncInstData(request,
                GrowNet.CSMessageType.reset_shuxing_dian,
                (obj) =>
                {
                    if (obj)
                    {
                        subPage.ShowHero();
                        (subPage.owner as MainHeroSubPage)
                         .FreshCollectionHeros();
                    }
                }, true);
        }
    }

    /// <summary>
    /// Sets the hero id that growData and modelData read, clears the pending total, and
    /// re-initialises all three rows from the hero's current stat values. It also restores the
    /// recommend and cancel button states.
    /// </summary>
    public void ShowHero(string id)
    {
        currentHeroId = id;
        hadSelectPoint = 0;
        remaindePoint.text = (growData.instHero.savePoint - hadSelectPoint).ToString();
        shenfa.Init(growData.shenfa, OnAdd, OnDesc);
        jingu.Init(growData.jingu, OnAdd, OnDesc);
        neili.Init(growData.neili, OnAdd, OnDesc);
        tuijianBtn.SetActive(true);
        cancleBtn.SetActive(false);
    }

    /// <summary>
    /// Adds one point only if the total stays within savePoint. With savePoint 5 and hadSelectPoint
    /// already 5, the click is rejected.
    /// </summary>
    public void OnAdd(AttributeAddItem item)
    {
        int addNum = 1;
        if (hadSelectPoint + addNum > growData.instHero.savePoint)
        {
            return;
        }
        hadSelectPoint += addNum;
        remaindePoint.text = (growData.instHero.savePoint - hadSelectPoint).ToString();
        item.Add(addNum);
    }

    /// <summary>
    /// Guards only the shared total. The row's own hadSelect &gt; 0 check in AttributeAddItem keeps
    /// each row from going negative.
    /// </summary>
    public void OnDesc(AttributeAddItem item)
    {
        int addNum = 1;
        if (hadSelectPoint - addNum < 0)
        {
            return;
        }
        hadSelectPoint -= addNum;
        remaindePoint.text = (growData.instHero.savePoint - hadSelectPoint).ToString();
        item.Des(addNum);
    }

    public void ClearUI()
    {
    }
}
