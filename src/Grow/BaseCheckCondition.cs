/*
 * Turns a reward task's condition into a checker object that reports whether the player has
 * reached the task's target. A ConditionModel holds the task row's fields. The static
 * GetConditonObject factory picks a BaseCheckCondition subclass from target_class, class_id and
 * prop_id, then attaches the model to it. Callers then call CheckCondition, which reads live state
 * from GrowFun.Ins.growFullPlayer, writes the measured value into progressNum and compares it with
 * obj_num. progressNum only changes inside CheckCondition, so progress displays should run the
 * check before reading it.
 */
using UnityEngine;

namespace Grow
{
    /// <summary>
    /// Carrier for one task's condition fields; the string overload of the factory fills it from a
    /// DictRewardTask row, and the ConditionModel overload accepts one built by hand.
    /// </summary>
    public class ConditionModel
    {
        /// <summary>
        /// The checkers compare this with DictConst.DayType_day: that value selects the daily
        /// counter, and any other value selects the cumulative one.
        /// </summary>
        public string task_type;
        /// <summary>
        /// Tested before class_id in the factory; the normal-custom-count value wins over every
        /// class_id branch.
        /// </summary>
        public string target_class;
        public string class_id;
        public string prop_id;
        /// <summary>
        /// Names one specific object, such as the chapter that the chapter checkers fetch, or the
        /// third key passed to GetGrowNum.
        /// </summary>
        public string obj_id;
        /// <summary>
        /// Threshold; counter checkers pass when the measured value is greater than or equal to
        /// this.
        /// </summary>
        public int obj_num;

        /// <summary>
        /// Parameter order differs from field order: target_class comes first, then task_type,
        /// which matters when passing positional arguments.
        /// </summary>
        public ConditionModel(string target_class, string task_type, string classId, string propId, string objId, int num)
        {
            this.target_class = target_class;
            this.task_type = task_type;
            this.class_id = classId;
            this.prop_id = propId;
            this.obj_id = objId;
            this.obj_num = num;
        }
    }

    public abstract class BaseCheckCondition
    {
        /// <summary>
        /// Written as a side effect of CheckCondition; it holds 0 until the first call and is not
        /// refreshed in any other way.
        /// </summary>
        public long progressNum;//当前值
        /// <summary>
        /// Attached by the factory after construction; subclasses dereference it inside
        /// CheckCondition, so an instance created with new directly needs it assigned first.
        /// </summary>
        public ConditionModel modelData;

        /// <summary>
        /// Counter-based implementations store the measured value in progressNum, then return
        /// whether it reaches modelData.obj_num.
        /// </summary>
        public abstract bool CheckCondition();
        
        /// <summary>
        /// Looks up the task row by id and copies its six condition fields into a new
        /// ConditionModel, then hands off to the overload below.
        /// </summary>
        public static BaseCheckCondition GetConditonObject(string taskId)
        {
            DictRewardTask.Model model = DictDataManager.Instance.dictRewardTask.GetModel(taskId);
            ConditionModel models = new ConditionModel(model.target_class, model.task_type, model.class_id, model.prop_id, model.obj_id, model.obj_num);
            return GetConditonObject(models);
        }
        /// <summary>
        /// Dispatch runs in order: target_class first, then the class_id groups, then prop_id
        /// within a group. The same prop_id value, such as GrowConst.level_up, maps to different
        /// classes under the hero and equip groups, so class_id decides which checker is built. The
        /// copy, copy count, shop and menpai groups do not look at prop_id here; CopyCountCondition
        /// and MenPaiCondition use it themselves as the prop key.
        /// </summary>
        public static BaseCheckCondition GetConditonObject(ConditionModel modelData)
        {
            BaseCheckCondition condition = null;

            if (modelData.target_class == DictConst.TargetClass_normalCustomCount)
            {
                condition = new NormalCustomCountCondition();
            }
            else if (modelData.class_id == DictConst.ClassId_player)
            {
                // Player props; a prop_id missing from this chain leaves condition null, and the
                // task falls through to the empty checker below.
                if (modelData.prop_id == GrowConst.level)
                    condition = new PlayerLevelCondition();
                else if (modelData.prop_id == GrowConst.jingjie_level_state)
                    condition = new PlayerJingjieLevelStateCondition();
                else if (modelData.prop_id == GrowConst.jingjie_level)
                    condition = new PlayerJingjieLevelCondition();
                else if (modelData.prop_id == GrowConst.yueli_level)
                    condition = new PlayerYueliLevelCondition();
                else if (modelData.prop_id == GrowConst.hero_count)
                    condition = new PlayerHeroCountCondition();
                else if (modelData.prop_id == GrowConst.girl_count)
                    condition = new PlayerGirlCountCondition();
                else if (modelData.prop_id == GrowConst.equip_count)
                    condition = new PlayerEquipCountCondition();
                else if (modelData.prop_id == GrowConst.login_everyday)
                    condition = new PlayerLoginEveryDayCondition();
                else if (modelData.prop_id == GrowConst.login_time)
                    condition = new PlayerLoginTimeCondition();
                else if (modelData.prop_id == GrowConst.zhaomu_count)
                    condition = new PlayerZhaomuCountCondition();
                else if (modelData.prop_id == GrowConst.share)
                    condition =new PlayerShareCondition();
                else if (modelData.prop_id == GrowConst.shuangxiu_count)
                    condition = new PlayerShuangxiuCondition();
                else if (modelData.prop_id == GrowConst.send_flower_count)
                    condition = new PlayerSendFlowerCondition();
                else if (modelData.prop_id == GrowConst.kill_enemy_count)
                    condition = new PlayerKillEnmeyCountCondition();
                else if (modelData.prop_id == GrowConst.resolve_equip_count)
                    condition = new EquipResolveCountCondition();
                else if (modelData.prop_id == GrowConst.resolve_girl_count)
                    condition = new GirlResolveCountCondition();
                else if (modelData.prop_id == GrowConst.resolve_hero_count)
                    condition = new HeroResolveCountCondition();
                else if (modelData.prop_id == GrowConst.resolve_equip_chip_count)
                    condition = new EquipClipResolveCountCondition();
                else if (modelData.prop_id == GrowConst.resolve_girl_chip_count)
                    condition = new GirlClipResolveCountCondition();
                else if (modelData.prop_id == GrowConst.resolve_hero_chip_count)
                    condition = new HeroClipResolveCountCondition();
                else if (modelData.prop_id == GrowConst.build_equip_count)
                    condition = new BuildEquipCountCondition();
                else if (modelData.prop_id == "quetion_ok_count")
                    condition = new PlayerQuestionOkCondition();
                else if (modelData.prop_id == "quetion_count")
                    condition = new PlayerQuestionCountCondition();
            }
            else if (modelData.class_id == DictConst.Target_hero)
            {
                // Hero upgrade tasks are measured by action counters in the player prop table, not
                // by reading any one hero.
                if (modelData.prop_id == GrowConst.level_up)
                    condition = new HeroLevelUpCondition();
                else if (modelData.prop_id == GrowConst.star_up)
                    condition = new HeroStarUpCondition();
                else if (modelData.prop_id == GrowConst.skill_up)
                    condition = new HeroSkillUpCondition();
            }
            else if (modelData.class_id == DictConst.Target_equip)
            {
                // Equip tasks work the same way: counters of level-up and resolve actions.
                if (modelData.prop_id == GrowConst.level_up)
                    condition = new EquipLevelUpCondition();
                else if (modelData.prop_id == GrowConst.resolve)
                    condition = new EquipResolveCondition();
            }
            else if (modelData.class_id == DictConst.ClassId_chapter)
            {
                // Chapter checkers use obj_id to fetch the chapter whose numbers they read.
                if (modelData.prop_id == GrowConst.pass)
                    condition = new ChapterPassCondition();
                else if (modelData.prop_id == GrowConst.order)
                    condition = new ChapterOrderCondition();
            }
            else if (modelData.class_id == DictConst.ClassId_recharge)
            {
                if (modelData.prop_id == "yueka_dead_line")
                    condition = new YuekaDeadConditon();
                else if (modelData.prop_id == "yueka_remaind_count")
                    condition = new YuekaDeadCoundConditon();
            }
            else if (modelData.class_id == GrowConst.copy)
            {
                condition = new CopyPassCondition();
            }
            else if (modelData.class_id == GrowConst.copy_count)
            {
                // prop_id is kept on the model because CopyCountCondition uses it as the key into
                // the player prop table.
                condition = new CopyCountCondition();
            }
            else if (modelData.class_id == GrowConst.shop)
            {
                condition = new ShopCondition();
            }
            else if (modelData.class_id == GrowConst.menpai)
            {
                // MenPaiCondition likewise reads the prop named by prop_id.
                condition = new MenPaiCondition();
            }

            // No branch matched: the class and prop ids are logged, and an EmptyCheckCondition is
            // returned without modelData. Its check is always false and its modelData reads as
            // null.
            if (condition == null)
            {
                Debug.LogError(modelData.class_id + " " + modelData.prop_id + string.Empty);
                EmptyCheckCondition c = new EmptyCheckCondition();
                condition = c;
                return c;
            }
           
            // Every matched checker shares the model instance that the caller passed in.
            condition.modelData = modelData;
            return condition;
        }

    }



    /// <summary>
    /// Picks dayliCount or totalCount of the build-equip prop by task_type. Example: a daily task
    /// with obj_num 3 and dayliCount 2 sets progressNum to 2 and returns false, whatever totalCount
    /// is.
    /// </summary>
    public class BuildEquipCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            // The indexer is used directly, so the prop entry must already be present in
            // instPlayerProps before the check runs.
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.build_equip_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, keyed by the equipment chip resolve counter.
    /// </summary>
    public class EquipClipResolveCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_equip_chip_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, keyed by the equipment resolve counter; EquipResolveCondition
    /// reads this same prop.
    /// </summary>
    public class EquipResolveCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_equip_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, keyed by the girl chip resolve counter.
    /// </summary>
    public class GirlClipResolveCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_girl_chip_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, keyed by the girl resolve counter.
    /// </summary>
    public class GirlResolveCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_girl_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, keyed by the hero chip resolve counter.
    /// </summary>
    public class HeroClipResolveCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_hero_chip_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, keyed by the hero resolve counter.
    /// </summary>
    public class HeroResolveCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_hero_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Has no access modifier, so it is internal; it counts from the prop keyed by
    /// GrowConst.kill_enmey_count.
    /// </summary>
    class PlayerKillEnmeyCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.kill_enmey_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, reading the prop keyed by GrowConst.question_index.
    /// </summary>
    public class PlayerQuestionCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.question_index];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Same daily/total pattern, reading the prop keyed by GrowConst.question_ok_count.
    /// </summary>
    public class PlayerQuestionOkCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp =   GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.question_ok_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Progress is the id of the player's current yueli level row, compared directly with obj_num;
    /// an id of 5 against obj_num 4 passes.
    /// </summary>
    public class PlayerYueliLevelCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            DictPlayerYueliLevel.Model level =   GrowFun.Ins.growFullPlayer.yueliLevModel;
            progressNum = level.id;

            return level.id >= modelData.obj_num;
        }
    }








    /// <summary>
    /// For the chapter named by obj_id, daily tasks measure copyOrder and all other tasks measure
    /// maxOrder.
    /// </summary>
    public class ChapterOrderCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            // The returned chapter is dereferenced without a check, so obj_id must name a chapter
            // that GetGrowChapter can supply.
            GrowChapter chapter = GrowFun.Ins.GetGrowChapter(modelData.obj_id);
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = chapter.instChapter.copyOrder;
            }
            else
            {
                progressNum = chapter.instChapter.maxOrder;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Daily tasks measure battleNum of the chapter and all other tasks measure battlePassNum.
    /// </summary>
    public class ChapterPassCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowChapter chapter = GrowFun.Ins.GetGrowChapter(modelData.obj_id);
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = chapter.instChapter.battleNum;
            }
            else
            {
                progressNum = chapter.instChapter.battlePassNum;
            }
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Unlike most checkers, this one uses TryGetValue, so an unknown prop_id logs the key and
    /// returns false, leaving progressNum at its previous value.
    /// </summary>
    public class CopyCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp;
            GrowFun.Ins.growFullPlayer.instPlayerProps.TryGetValue(modelData.prop_id, out instPlayerProp);
            if (instPlayerProp == null)
            {
                Debug.LogError("不存在prop copy count:" + modelData.prop_id);
                return false;
            }
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
                // obj_num <= count is the same test as the count >= obj_num form used by the other
                // checkers.
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
           
        }
    }

    public class CopyPassCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            Debug.LogError("不支持");
            return false;
        }
    }

    /// <summary>
    /// Fallback that the factory returns for ids it does not recognise; it never passes and never
    /// writes progressNum.
    /// </summary>
    public class EmptyCheckCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            return false;
        }
    }

    /// <summary>
    /// Counts equipment level-up actions from a player prop rather than the level of any one item.
    /// </summary>
    public class EquipLevelUpCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.equip_level_up_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
        }
    }

    /// <summary>
    /// Reads the same resolve_equip_count prop as EquipResolveCountCondition; the factory reaches
    /// this class through the equip class group instead of the player group.
    /// </summary>
    public class EquipResolveCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.resolve_equip_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
        }
    }

    /// <summary>
    /// Counts hero level-up actions, split by daily or total.
    /// </summary>
    public class HeroLevelUpCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.hero_level_up_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
        }
    }

    /// <summary>
    /// Counts hero skill upgrades, split by daily or total.
    /// </summary>
    public class HeroSkillUpCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.hero_skill_up_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
        }
    }

    /// <summary>
    /// Counts hero star upgrades, split by daily or total.
    /// </summary>
    public class HeroStarUpCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[GrowConst.hero_star_up_count];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = instPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
          
        }
    }

    /// <summary>
    /// The prop key comes from prop_id on the model, so one class serves every menpai counter.
    /// </summary>
    public class MenPaiCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            GrowPlayerProp instPlayerProp = GrowFun.Ins.growFullPlayer.instPlayerProps[modelData.prop_id];
            if (modelData.task_type == DictConst.DayType_day)
            {
                progressNum = (int)instPlayerProp.instPlayerProp.dayliCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.dayliCount;
            }
            else
            {
                progressNum = (int)instPlayerProp.instPlayerProp.totalCount;
                return modelData.obj_num <= instPlayerProp.instPlayerProp.totalCount;
            }
            
        }
    }

    /// <summary>
    /// Passes the class, prop and object ids to GetGrowNum, so any counter that method resolves can
    /// be a target. The factory selects this class by target_class, whatever the class_id.
    /// </summary>
    public class NormalCustomCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            
            long num  = GrowFun.Ins.growFullPlayer.GetGrowNum(modelData.class_id,modelData.prop_id,modelData.obj_id);
            progressNum = num;

            return num >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Progress is the size of the equips collection, so it tracks currently held equipment rather
    /// than a cumulative count.
    /// </summary>
    public class PlayerEquipCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            progressNum = GrowFun.Ins.growFullPlayer.equips.Count;
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Progress is the current girlCount, with no daily split.
    /// </summary>
    public class PlayerGirlCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            progressNum = GrowFun.Ins.growFullPlayer.girlCount;
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Progress is the current heroCount, with no daily split.
    /// </summary>
    public class PlayerHeroCountCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            progressNum = GrowFun.Ins.growFullPlayer.heroCount;
            return progressNum >= modelData.obj_num;
        }
    }

    /// <summary>
    /// Progress is the id of the player's current xiuwei level row, compared directly with obj_num.
    /// </summary>
    public class PlayerJingjieLevelCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            DictPlayerXiuweiLev.Model level = GrowFun.Ins.growFullPlayer.jingjieLevModel;
            progressNum = level.id;

            return level.id >= modelData.obj_num;
        }
    }

    public class PlayerJingjieLevelStateCondition : BaseCheckCondition
    {
        public override bool CheckCondition()
        {
            DictPlayerXiuweiLev.Model level = GrowFun.Ins.growFullPlayer.jingjieLevModel;
            // Maps xiuwei within the current level onto stages 1 to 4. With a level value of 100,
            // xiuwei 0 gives 0 * 3 / 100 + 1 = 1; xiuwei 50 gives 150 / 100 + 1, which truncates
            // to 2; xiuwei 100 gives 4. Anything larger is held at 4 by the clamp.
            int num = (int)Mathf.Clamp(GrowFun.Ins.growFullPlayer.xiuwei_val * 3 / level.current_lev_xiuwei_val + 1, 1.0f, 4.0f);
            progressNum = num;
            return num >= modelData.obj_num;
        }
    }

}
