/*
 * Detail page for one hero. It combines the info panel, the equipment slots and the attribute
 * grid, all driven by a pid and a heroId read from the page options when the page moves in.
 * Clicking a slot opens either the detail of the equipped item or, for the local player, the equip
 * picker. The two one-key actions re-show the hero when they finish, refresh the owner's hero
 * strip, and pop up the change in normal attributes.
 */
using UnityEngine;
using UnityEngine.UI;

using MILAREL.UI;
public class MainHeroDetailSubPage : UISubPage
{
    public MainHeroDetailInterationCtrl detailCtrl; 
    public MainHeroEquipCtrl equipCtrl;
    public HeroAttributeCtrl attributeCtrl;
    /// <summary>
    /// Defaults until DoMoveInScreen reads the page options. gh and player index with these values,
    /// so they must not be read before that.
    /// </summary>
    long pid = -1;
    string heroId = string.Empty;
    public Grow.GrowHero gh {
        get {
            return player.GetGrowHero(heroId);
        }
    }

    public Grow.GrowFullPlayer player {
        get {
            return Grow.GrowFun.Ins.players[pid];
        }
    }
     
    /// <summary>
    /// Registers the slot-click and one-key callbacks once, when the page loads.
    /// </summary>
    protected override void DoLoad()
    {
        equipCtrl.Init(OnClickEquipItem, OnClickOneKeyEquip, OnClickOneKeyDrop);
    }

    /// <summary>
    /// item.magic chooses which array the slot index refers to. A filled slot opens EquipDetailPage
    /// with the item's uid and owner pid, then returns. An empty slot opens EquipPage, passing
    /// hero, slot and magic flag, but only when the player is the local one.
    /// </summary>
    void OnClickEquipItem(HeroEquipItem item) {
        MILARELDebug.LogWarning("select equip:" + item.equipPos);
        if (item.magic)
        {
            if (gh.magicGEs[item.equipPos] != null)
            {
                UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + gh.magicGEs[item.equipPos].instEquip.id + "&pid=" + gh.magicGEs[item.equipPos].fullPlayer.instPlayer.id, item.transform.position);
                return;
            }
        }
        else {
            if (gh.equipGEs[item.equipPos] != null)
            {
                UIPageManager.Instance.OpenPage("EquipDetailPage", "equipUid=" + gh.equipGEs[item.equipPos].instEquip.id + "&pid=" + gh.equipGEs[item.equipPos].fullPlayer.instPlayer.id,  item.transform.position);
                return;
            }
        }
        if (player.isSelf)
        {
            UIPageManager.Instance.OpenPage("EquipPage", "heroId=" + heroId + "&equipPos=" + item.equipPos + "&magic=" + item.magic, item.transform.position);
        }
    }

    /// <summary>
    /// Reads normalAttribute before equipping. In the completion callback it reads the value again,
    /// applies Des with the earlier one to get the difference, and shows that difference as pop
    /// messages.
    /// </summary>
    void OnClickOneKeyEquip()
    {
        if (!player.isSelf)
            return;
        var beforeNormalAttribtue = gh.normalAttribute;
        equipCtrl.OnKeyEquipEquipMents(gh, () =>
        {
            ShowHero();
            (owner as MainHeroSubPage).FreshCollectionHeros();
            var deltaNormalAttribute = gh.normalAttribute;
            deltaNormalAttribute.Des(beforeNormalAttribtue);
            UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(deltaNormalAttribute));
        });
    }

    void OnClickOneKeyDrop()
    {
        if (!player.isSelf)
            return;
        var beforeNormalAttribtue = gh.normalAttribute;
        equipCtrl.OneKeyDropEquipMents(gh, () =>
        {
            ShowHero();
            (owner as MainHeroSubPage).FreshCollectionHeros();
            var deltaNormalAttribute = gh.normalAttribute;
            deltaNormalAttribute.Des(beforeNormalAttribtue);
            UIBoxManager.Instance.CreateMulityPopMessage(CommonDataUtil.NormalAttributeToSB(deltaNormalAttribute));
        });
    }

    void ShowHero() {
        detailCtrl.ShowHero(pid, heroId);
        equipCtrl.ShowHero(pid ,heroId);
        attributeCtrl.ShowHero(pid, heroId);
    }
    protected override void DoResume(UIPage coverPage)
    {
        ShowHero();
    }
    /// <summary>
    /// The options are read here rather than on resume, so DoResume redraws the hero that was last
    /// moved in.
    /// </summary>
    public override void DoMoveInScreen()
    {
        pid = this.GetLongOptionValue("pid");
        heroId = this.GetOptionValue("heroId");
        ShowHero();
    }

    protected override void DoClose()
    {
        detailCtrl.ClearUI();
        equipCtrl.ClearUI();
        attributeCtrl.ClearUI();

    }
}
