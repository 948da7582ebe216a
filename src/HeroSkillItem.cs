/*
 * Displays one skill row bound to a GrowSkill and levels that skill up, either one step at a time
 * from its own button or in bulk through OneKeySkillUp, which the owning page calls. Init must run
 * first: it stores the skill and the move-up callback, wires both buttons and draws the row. A
 * skill belongs to a hero when instSkill.heroUid is positive and otherwise to an equipment, and
 * that split picks the level cap and the text shown. Level changes go to the server on a cloned
 * record, and the row is redrawn only after the sync reports success.
 */
using Com.Communication;
using Grow;
using System;
using UnityEngine;
using UnityEngine.UI;
using MILAREL.UI;

public class HeroSkillItem : MonoBehaviour
{
    public Text skillLev;
    public Text skillName;
    public Text skillDetail;
    public Text skillUpCostDetail;
    public CommonModelComponent skillIcon;
    public Image skillMask;
    public GameObject skillupBtn;
    public GameObject moveUpBtn;
    /// <summary>
    /// The skill this row shows; the owning page also reads it for bulk upgrades and reordering.
    /// </summary>
    public GrowSkill gs;
    /// <summary>
    /// Invoked with this row when the move-up button is clicked; it may be null.
    /// </summary>
    Action<HeroSkillItem> onMoveUpAction;

    public void Init(GrowSkill skill, Action<HeroSkillItem> _onMoveUpAction)
    {
        gs = skill;
        onMoveUpAction = _onMoveUpAction;
        // Assigning onClick rather than adding to it means a repeated Init rebinds the buttons
        // without stacking handlers.
        UGUIEventListener.Get(skillupBtn).onClick = OnSkillLevelUp;
        UGUIEventListener.Get(moveUpBtn).onClick = OnMoveOrderUp;
        FreshUI();
    }

    /// <summary>
    /// Simulates consecutive level-ups starting from instSkill.level + count. Each step's cost is
    /// added to costPoint and costCoin and count is incremented, until a cap, a missing table row
    /// or a shortfall stops the loop; the skill itself is not changed. Because the running totals
    /// are passed by reference, the affordability check counts what earlier calls already spent, so
    /// several skills can share one budget.
    /// </summary>
    public void OneKeySkillUp(ref int count, ref long costPoint, ref long costCoin)
    {
        //获得技能的最大等级
        //未解锁技能直接弃置
        while (true)
        {
            //检查共振等级
            if (gs.instSkill.heroUid > 0)
            {
                var growHero = gs.fullPlayer.GetGrowHeroByHeroUId(gs.instSkill.heroUid);
                if (!gs.UnLocked()) break;
                if (gs.instSkill.level + count >= growHero.instHero.level) break;
            }
            else
            {
                var growEquip = gs.fullPlayer.GetGrowEquipByUid(gs.instSkill.equipUid);
                if (!gs.UnLocked()) break;
                // Equipment skills are capped at 16 levels per star: with starLev 2 the loop stops
                // once level + count reaches 32.
                if (gs.instSkill.level + count >= growEquip.instEquip.starLev * 16) break;
            }
            var doctLevelData = DictDataManager.Instance.dictHeroSkillLev.GetModel(gs.instSkill.level + count);
            if (doctLevelData == null) break;
            // Example: with 100 skill points and 70 already committed, 30 are left, so a step
            // costing 40 ends the loop.
            if (doctLevelData.cost_point > gs.fullPlayer.skill_point - costPoint) break;
            if (doctLevelData.cost_coin > gs.fullPlayer.coin - costCoin) break;
            costPoint += doctLevelData.cost_point;
            costCoin += doctLevelData.cost_coin;
            count += 1;
        }
    }

    public void OnSkillLevelUp(GameObject go)
    {
        if (gs.instSkill.heroUid > 0)
        {
            var growHero = gs.fullPlayer.GetGrowHeroByHeroUId(gs.instSkill.heroUid);
            if (!gs.UnLocked())
            {
                UIBoxManager.Instance.CreatePopMessage("需要提升英雄星级");
                return;
            }
            if (gs.instSkill.level >= growHero.instHero.level)
            {
                UIBoxManager.Instance.CreatePopMessage("不能超过英雄等级");
                return;
            }
        }
        else
        {
            var growEquip = gs.fullPlayer.GetGrowEquipByUid(gs.instSkill.equipUid);
            if (!gs.UnLocked())
            {
                UIBoxManager.Instance.CreatePopMessage("集齐全套法宝激活技能");
                return;
            }
            if (gs.instSkill.level >= growEquip.instEquip.starLev * 16)
            {
                UIBoxManager.Instance.CreatePopMessage("需要提升装备共鸣等级");
                return;
            }
        }

        // The cost row is looked up by the current level, which is the same row the display shows
        // as the upgrade price.
        var doctLevelData = DictDataManager.Instance.dictHeroSkillLev.GetModel(gs.instSkill.level);
        if (doctLevelData.cost_point > gs.fullPlayer.skill_point)
        {
            UIBoxManager.Instance.CreatePopMessage("技能点不足");
            return;
        }
        if (doctLevelData.cost_coin > gs.fullPlayer.coin)
        {
            UIBoxManager.Instance.CreatePopMessage("金币不足");
            return;
        }

        // Works on a deep copy so the local skill keeps its old level until the server confirms
        // the sync.
        var newSkill = ProtoBuf.Serializer.DeepClone(gs.instSkill);
        newSkill.level += 1;

        var push = new CSSyncInstData();
        GrowNet.AddPlayerPropCount(push, "coin", -doctLevelData.cost_coin);
        GrowNet.AddPlayerPropCount(push, "skill_point", -doctLevelData.cost_point);
        GrowNet.AddPlayerPropCount(push, "hero_skill_up_count", 1);
        push.updateInstSkills.Add(newSkill);
        GrowNet.PushSyncInstData(push, GrowNet.CSMessageType.skill_level_up, (bSuccess) =>
        {
            if (bSuccess)
            {
                SoundManager.Instance.PlayClip("audio/ui/skill_up");
                // Refreshes the hero collection on the main hero sub page, then this row's own
                // display.
                UIPageManager.Instance.GetPage<MainPage>().GetSubPageByKay<MainHeroSubPage>().FreshCollectionHeros();
                FreshUI();
            }
        },true);
    }

    void OnMoveOrderUp(GameObject go)
    {
        if (onMoveUpAction != null)
        {
            onMoveUpAction(this);
        }

    }

    /// <summary>
    /// Dictionary text and icon are always redrawn. Level and cost are then drawn for a hero skill
    /// or an equipment skill, and for neither when both uids are zero or less.
    /// </summary>
    public void FreshUI()
    {
        ShowDictData();
        if (gs.instSkill.heroUid > 0)
        {
            ShowHeroSkillInstData();
        }
        else if (gs.instSkill.equipUid > 0)
        {
            ShowEquipSkillInstData();
        }
    }

    void ShowDictData()
    {
        skillName.text = gs.modelData.name;
        skillDetail.text = gs.modelData.detail;
        skillIcon.SetSkill(gs.modelData);
    }

    /// <summary>
    /// A locked skill shows the mask and the hero star needed to unlock it; an unlocked one shows
    /// its level and the cost of the next upgrade.
    /// </summary>
    void ShowHeroSkillInstData()
    {
        if (gs.UnLocked())
        {
            skillMask.gameObject.SetActive(false);
            skillLev.text = gs.instSkill.level + "级";
            var doctLevelData = DictDataManager.Instance.dictHeroSkillLev.GetModel(gs.instSkill.level);
            skillUpCostDetail.text = string.Format("技能点：{0},金币:{1}", doctLevelData.cost_point, doctLevelData.cost_coin);
        }
        else
        {
            skillMask.gameObject.SetActive(true);
            skillLev.text = string.Format("英雄{0}星解锁技能", gs.modelData.hero_star);
        }
    }

    void ShowEquipSkillInstData()
    {
        if (gs.UnLocked())
        {
            skillMask.gameObject.SetActive(false);
            skillLev.text = gs.instSkill.level + "级";
            var doctLevelData = DictDataManager.Instance.dictHeroSkillLev.GetModel(gs.instSkill.level);
            skillUpCostDetail.text = string.Format("技能点：{0},金币:{1}", doctLevelData.cost_point, doctLevelData.cost_coin);
        }
        else
        {
            skillMask.gameObject.SetActive(true);
            skillLev.text = string.Format("集齐全套法宝激活技能");
        }
    }
}
