/*
 * Lists the current hero's skills as pooled HeroSkillItem rows sorted by order, adding the skills
 * of the item in magic slot 2, and shows the player's skill points. Rows are rebuilt when the page
 * enters the screen or resumes, and destroyed when it closes. The one-key button levels every
 * visible, unlocked skill as far as a shared budget allows, in one sync request. The move-up
 * action swaps a skill's custom order with the row above and sends both records.
 */
using Com.Communication;
using Grow;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class MainHeroSkillSubPage : UISubPage
{
    public Text skillPoint;
    public HeroSkillItem heroSkillItem;
    public GridLayoutGroup grid;
    public GameObject oneKeyBtn;
    List<HeroSkillItem> skillItems = new List<HeroSkillItem>();

    protected override void DoLoad()
    {
        heroSkillItem.gameObject.SetActive(false);
        UGUIEventListener.Get(oneKeyBtn).onClick = OneKeyBtn;
        // The skill point text updates whenever OnSyncData is notified.
        NotificationCenter.Default.AddObserver(this, new Selector(OnSyncData),999);
    }

    void OnSyncData(Notification notification)
    {
        skillPoint.text = "当前总技能点数："+ GrowFun.Ins.growFullPlayer.GetLongPropValByPropEnum("skill_point");
    }

    //一键技能升级，完成后要全部刷新一遍技能列表
    void OneKeyBtn(GameObject go)
    {
        // costPoint and costCoin carry across rows, so each row's OneKeySkillUp spends only what
        // earlier rows left: with 100 points, if the first row uses 60 the next row sees 40.
        var push = new CSSyncInstData();
        long costPoint = 0;
        long costCoin = 0;
        int costLevel = 0;
        var current = skillItems;
        foreach (var skillItem in current)
        {
            if (!skillItem.gameObject.activeSelf || !skillItem.gs.UnLocked()) continue;
            int count = 0;
            skillItem.OneKeySkillUp(ref count, ref costPoint, ref costCoin);
            // A record is added even when count is 0, which sends that skill at its current level.
            var newSkill = ProtoBuf.Serializer.DeepClone(skillItem.gs.instSkill);
            newSkill.level += count;
            costLevel += count;
            push.updateInstSkills.Add(newSkill);
        }
        // No request is sent when no skill gained a level.
        if (costLevel == 0)
        {
            return;
        }
        GrowNet.AddPlayerPropCount(push, "hero_skill_up_count", costLevel);
        GrowNet.AddPlayerPropCount(push, "coin", -costCoin);
        GrowNet.AddPlayerPropCount(push, "skill_point", -costPoint);
        GrowNet.PushSyncInstData(push, GrowNet.CSMessageType.skill_level_up, (bSuccess) =>
        {
            if (bSuccess)
            {
                SoundManager.Instance.PlayClip("audio/ui/skill_up");
                UIPageManager.Instance.GetPage<MainPage>().GetSubPageByKay<MainHeroSubPage>().FreshCollectionHeros();
                foreach (var skillItem in skillItems)
                {
                    // Locked skills are skipped because their display did not change.
                    if (!skillItem.gs.UnLocked()) continue;
                    skillItem.FreshUI();
                }
            }
        },true);
    }

    public override void DoMoveInScreen()
    {
        ShowHeroSkills();
    }

    public override void DoMoveOutScreen()
    {
    }

    protected override void DoResume(UIPage coverPage)
    {
        ShowHeroSkills();
    }

    protected override void DoClose()
    {
        ClearSkillItems();
    }

    void ClearSkillItems()
    {
        foreach (var item in skillItems)
        {
            GameObject.Destroy(item.gameObject);
        }
        skillItems.Clear();
    }

    void CreateSkillItem()
    {
        HeroSkillItem skillItem = GameObject.Instantiate(heroSkillItem);
        skillItem.gameObject.SetActive(true);
        UnityTools.SetCenterParent(skillItem.transform, grid.transform);
        skillItems.Add(skillItem);
    }

    void ShowHeroSkills()
    {
        var growHero = (owner as MainHeroSubPage).growHero;
        var growSkills = new List<GrowSkill>();
        growSkills.AddRange(growHero.skillGSs.Values);
        // The item in magic slot 2 adds its own skills alongside the hero's.
        if (growHero.magicGEs[2] != null)
        {
            growSkills.AddRange(growHero.magicGEs[2].skillGSs.Values);
        }
        growSkills.Sort((x, y) => { return x.order.CompareTo(y.order); });
        // Creates rows only for the shortfall; extra rows left from a longer earlier list are
        // hidden, not destroyed, and are reused later.
        for (int i = skillItems.Count; i < growSkills.Count; i++)
        {
            CreateSkillItem();
        }
        for (int i = 0; i < skillItems.Count; i++)
        {
            if (growSkills.Count > i)
            {
                if (!skillItems[i].gameObject.activeSelf)
                {
                    skillItems[i].gameObject.SetActive(true);
                }
                skillItems[i].Init(growSkills[i], OnMoveUp);
            }
            else
            {
                if (skillItems[i].gameObject.activeSelf)
                {
                    skillItems[i].gameObject.SetActive(false);
                }
            }
        }
        var rectTf = grid.GetComponent<RectTransform>();
        // The height fits the list as one column: a cell of 100 and spacing of 10 with 5 skills
        // gives 550.
        rectTf.sizeDelta = new Vector2(rectTf.sizeDelta.x, (grid.cellSize.y + grid.spacing.y) * growSkills.Count);
    }

    /// <summary>
    /// The top row cannot move. Otherwise the two skills' customOrder values are swapped using
    /// their current order. Each row is then re-initialized with the other's skill, so the display
    /// swaps without a re-sort, and both skill records are sent. The callback ignores the result.
    /// </summary>
    void OnMoveUp(HeroSkillItem hs)
    {
        var index = skillItems.IndexOf(hs);
        var last = index - 1;
        if (last < 0)
        {
            return;
        }
        var order = skillItems[index].gs.order;
        var tempSkill = skillItems[index].gs;
        skillItems[index].gs.instSkill.customOrder = skillItems[last].gs.order;
        skillItems[last].gs.instSkill.customOrder = order;
        skillItems[index].Init(skillItems[last].gs, OnMoveUp);
        skillItems[last].Init(tempSkill, OnMoveUp);
        var push = new CSSyncInstData() {
            updateInstSkills = { skillItems[index].gs.instSkill,skillItems[last].gs.instSkill ,} };

        GrowNet.PushSyncInstData(push, GrowNet.CSMessageType.skill_pos_change, (bool bo) =>
        {

        },false);
    }
}
