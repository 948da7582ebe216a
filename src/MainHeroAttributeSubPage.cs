/*
 * Shows a hero's story together with three attribute panels: base, added and resistance. It reads
 * the hero from the owning MainHeroSubPage, so owner must be of that type or the cast yields null.
 * The panels are redrawn each time the page moves in or is resumed, and cleared when it closes.
 */
using UnityEngine;

using UnityEngine.UI;
using MILAREL.UI;
public class MainHeroAttributeSubPage : UISubPage
{
    public HeroAttributeCtrl attributeCtrl;
    public HeroAttributeAddCtrl attributeAddCtrl;
    public HeroAttributeKangxingCtrl attributeKangxingCtrl;
    public Text heroStroy;
    public DictHeroHero.Model modelData {
        get {
            return (owner as MainHeroSubPage).heroModel;
        }
    }
    public Grow.GrowHero growHero
    {
        get
        {
            return (owner as MainHeroSubPage).growHero;
        }
    }
    protected override void DoResume(UIPage coverPage)
    {
        ShowHero();
    }
    public override void DoMoveInScreen()
    {
        ShowHero();
    }

    protected override void DoClose()
    {
        attributeCtrl.ClearAttributes();
        attributeKangxingCtrl.ClearAttributes();
        attributeAddCtrl.ClearUI();
       
    }

    /// <summary>
    /// Indents the story with two full-width spaces. It passes the hero's owning player id and hero
    /// id to the two grid controllers, and only the hero id to the added-attribute panel.
    /// </summary>
    public void ShowHero()
    {
        heroStroy.text = "　　" + modelData.hero_story;
        attributeCtrl.ShowHero(growHero.fullPlayer.instPlayer.id, modelData.id);
        attributeKangxingCtrl.ShowHero(growHero.fullPlayer.instPlayer.id, modelData.id);
        attributeAddCtrl.ShowHero(modelData.id);
    }
}
