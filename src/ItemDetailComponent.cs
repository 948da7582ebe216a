/*
 * Routes an item reference to one of five detail panels by classId. The panel is activated, every
 * sub-panel is cleared, and only the matching one is filled with objId, or with propId for a
 * player. An unknown classId hides the panel again.
 */
using UnityEngine;

public class ItemDetailComponent : MILAREL.UI.UIPart
{
    public EquipItemDetailComponent equip;
    public GoodItemDetailComponent good;
    public HeroItemDetailComponent hero;
    public PlayerItemDetailComponent player;
    public SkillItemDetailComponent skill;

    public void Init(string classId, string propId, string objId)
    {
        gameObject.SetActive(true);
        if (classId == "player")
        {
            InitPlayer(propId);
        }
        else if (classId == "equip")
        {
            InitEquip(objId);
        }
        else if (classId == "good")
        {
            InitGood(objId);
        }
        else if (classId == "hero")
        {
            InitHero(objId);
        }
        else if (classId == "skill")
        {
            InitSkill(objId);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    //装备实例Id
    public void InitEquip(string equipId)
    {
        // equipId stays a string here and goes to the equip panel unparsed.
        ClearUI();
        equip.FreshUI(equipId);
    }
    public void InitGood(string goodId)
    {
        ClearUI();
        good.FreshUI(goodId);
    }
    void InitPlayer(string propId)
    {
        ClearUI();
        player.FreshUI(propId);
    }
    /// <summary>
    /// All five sub-panels must be assigned, since each one is cleared without a null check.
    /// </summary>
    public void ClearUI()
    {
        good.ClearUI();
        equip.CLearUI();
        player.ClearUI();
        hero.ClearUI();
        skill.ClearUI();

    }
    void InitHero(string objId)
    {
        ClearUI();
        hero.FreshUI(objId);
    }
    void InitSkill(string objId)
    {
        ClearUI();
        skill.FreshUI(objId);
    }
}
