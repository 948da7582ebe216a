/*
 * Runs a whole battle as data without graphics. Init parses four conversion factors from system
 * config, seeds the random helper, builds a BattleLogicHero for each input on both sides and sorts
 * them all by attack speed. Process then loops one round at a time: it opens a round export,
 * advances the round event manager by one and ticks every hero in speed order until isOver is set.
 * Two things set isOver: TimeDone, registered with MaxRound, and OnHeroDead once a whole side is
 * dead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//this logic deal with the input ,use the seed get the random value ,then output the logical run procss and the run result.  this class are complete independent with the graphic.
namespace Battle.Logic
{

    public class BattleLogic
    {
        /// <summary>
        /// TimeDone and OnHeroDead write these flags, and Process copies isWin into the export when
        /// the loop ends.
        /// </summary>
        public bool isOver = false;
        public bool isWin = false;
        public List<BattleLogicHero> attacks = new List<BattleLogicHero>();
        public List<BattleLogicHero> defences = new List<BattleLogicHero>();
        public BattleLogicExport export = new BattleLogicExport();
        //详细的一回合有哪些数据
        public BattleLogicOneRoundExport roundExport;
        public int RoundNum = 0;
        public int MaxRound = 20;
        public RandomUtil randomUtil;//这个是外面包含的随机因素在里面
        public Battle.Input.BattleInput battleInput;//战斗输入
        /// <summary>
        /// Only this factor has a default; the four conversion factors below stay zero until Init
        /// reads them.
        /// </summary>
        public float battle_defence_factor = 600f;//攻击力减伤系数  ，公式： 伤害*系数/(防御+系数)
        public float battle_shuxin2attack;//属性攻击转换系数
        public float battle_shuxin2hp;//属性血转换系数
        public float battle_shuxin2fangyu;//属性防御转换系数
        public float battle_shuxin2mp;

        public RoundEventManager roundEventManager = new RoundEventManager();
        public RoundEnentHandler timeDoneHandler;
        public List<BattleLogicHero> orderHeros = new List<BattleLogicHero>();

        /// <summary>
        /// The field is static, so one counter is shared by every battle in the process and keeps
        /// rising across them.
        /// </summary>
        private static long request_guid = 9527;

        public static long GET_GUID
        {
            get
            {
                // The post-increment returns the current value and then advances it, so two reads
                // give two different ids.
                return request_guid++;
            }
        }

        public BattleLogic()
        {
        }


        public void Init(Battle.Input.BattleInput data)
        {
            this.battleInput = data;
            // float.Parse throws if a config value is not a number.
            this.battle_shuxin2attack = float.Parse(DictDataManager.Instance.dictSystemConfig.GetModel("battle_shuxin2attack").val, System.Globalization.CultureInfo.InvariantCulture);
            this.battle_shuxin2hp = float.Parse(DictDataManager.Instance.dictSystemConfig.GetModel("battle_shuxin2hp").val, System.Globalization.CultureInfo.InvariantCulture);
            this.battle_shuxin2fangyu = float.Parse(DictDataManager.Instance.dictSystemConfig.GetModel("battle_shuxin2fangyu").val, System.Globalization.CultureInfo.InvariantCulture);
            this.battle_shuxin2mp = float.Parse(DictDataManager.Instance.dictSystemConfig.GetModel("battle_shuxin2mp").val, System.Globalization.CultureInfo.InvariantCulture);

            this.randomUtil = new RandomUtil();
            this.randomUtil.SetSeed(data.seed);
            foreach (var i in data.attacks)
            {
                var blh = new BattleLogicHero();
                blh.Init(this, true, i);
                attacks.Add(blh);
            }
            foreach (var i in data.defences)
            {
                var blh = new BattleLogicHero();
                blh.Init(this, false, i);
                defences.Add(blh);
            }

            this.isOver = false;
            this.isWin = false;

            // Turn order is fixed here, and nothing else in this class re-sorts, so changed speeds
            // need another call.
            this.ReOrderAttackSpeed();

        }

        public void ReOrderAttackSpeed()
        {
            //rebuild orderHeros sorted by attack speed.
            orderHeros.Clear();
            // Both sides share one queue, so attackers and defenders interleave by speed.
            orderHeros.AddRange(attacks);
            orderHeros.AddRange(defences);
            // List.Sort is not stable, so heroes with equal speed may come in either order.
            orderHeros.Sort(OnAttackSpeed);
        }
        //详细的的子技能
        public void AddSkillExport(BattleLogicOneSkillExport export)
        {
            this.roundExport.skillExports.Add(export);
        }
        public void AddRoundExport()
        {
            this.roundExport = new BattleLogicOneRoundExport(this.RoundNum);
            this.export.roundExports.Add(roundExport);
        }

        public void Tick(float deltaTime)
        {
            // Heroes act fastest first, and a hero's Tick must not call ReOrderAttackSpeed, since
            // changing the list during this foreach throws.
            foreach (var i in this.orderHeros)
            {
                i.Tick(deltaTime);
            }

        }


        public int OnAttackSpeed(BattleLogicHero x, BattleLogicHero y)
        {
            // Negating CompareTo sorts in descending order: with speeds 5 and 8, the hero with 8
            // comes first.
            return -x.attackSpeedVal.CompareTo(y.attackSpeedVal);
        }

        /// <summary>
        /// 开始逐条计算数据
        /// </summary>
        public BattleLogicExport Process()
        {

            //---开始逐条计算数据，详细数据保存在export中---
            this.export = new BattleLogicExport();
            // Init must run first, because the heroes, the turn order, the random helper and a
            // false isOver all come from it.
            this.export.logic = this;

            // TimeDone is registered before the loop, and it and OnHeroDead are the only ways out
            // of the loop.
            this.roundEventManager.Start();
            //最大回合事件
            this.timeDoneHandler = this.roundEventManager.CreateEvent(TimeDone, MaxRound);
            while (true)
            {
                this.RoundNum++;
                AddRoundExport();
                // Events run before heroes tick, so in the round where TimeDone fires the heroes
                // still act once more before isOver is checked.
                this.roundEventManager.Update(1);
                Tick(1f);
                if (isOver)
                {
                    export.isWin = isWin;
                    break;
                }
            }

            return export;
        }

        public void TimeDone()
        {
            // isWin is left untouched here, so a battle ended by the round limit reports false
            // unless OnHeroDead set true.
            isOver = true;
        }

        public void Clear()
        {
        }

        public BattleLogicHero GetTargetHero(bool isPlayer)
        {
            // The flag picks the list searched: true gives the first living attacker and false the
            // first living defender, in input order, or null if that side is all dead.
            if (isPlayer)
            {
                foreach (var i in this.attacks)
                {
                    if (i.IsDead)
                    {
                        continue;
                    }
                    else
                    {
                        return i;
                    }
                }
                return null;
            }
            else
            {
                foreach (var i in this.defences)
                {
                    if (i.IsDead)
                    {
                        continue;
                    }
                    else
                    {
                        return i;
                    }
                }
                return null;
            }
        }

        public void OnHeroDead(BattleLogicHero deadHero)
        {
            // This returns early while any hero on the dead hero's side is alive; only when none
            // is does the battle end, won if the defenders fell.
            if (deadHero.isPlayer)
            {
                foreach (var i in this.attacks)
                {
                    if (!i.IsDead)
                    {
                        return;
                    }
                }
                this.isOver = true;
                this.isWin = false;
            }
            else
            {
                foreach (var i in this.defences)
                {
                    if (!i.IsDead)
                    {
                        return;
                    }
                }
                this.isOver = true;
                this.isWin = true;
            }

        }

        public BattleLogicHero GetHeroByGUID(long guid)
        {
            // Attackers are searched before defenders, and the first guid match is returned.
            foreach (var i in attacks)
            {
                if (i.guid == guid)
                {
                    return i;
                }
            }
            foreach (var i in defences)
            {
                if (i.guid == guid)
                {
                    return i;
                }
            }
            return null;
        }

        public BattleLogicHero GetActorByFpid(int i, bool isPlayer)
        {
            if (isPlayer)
            {
                foreach (var it in attacks)
                {
                    if (it.pos == i)
                    {
                        return it;
                    }
                }
            }
            else
            {
                foreach (var it in defences)
                {
                    if (it.pos == i)
                    {
                        return it;
                    }
                }
            }
            return null;
        }

        public List<BattleLogicHero> GetHeros(bool isPlayer)
        {
            // The live list itself is returned, so a caller's changes alter the battle.
            return isPlayer ? attacks : defences;
        }



    }
}
