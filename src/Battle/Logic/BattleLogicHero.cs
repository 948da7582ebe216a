/*
 * Holds one fighter's stats, status counters and skills, and applies damage, healing and side
 * switching to it. Init copies input attributes into DataAttribute objects and builds the skills.
 * FreshAttribute then adds bonuses derived from jingu, shenfa and neili, using conversion rates on
 * the shared BattleLogic. Only after that are starting hp and mp set as percentages of the
 * resulting maxima. Each Tick fires at most one ready skill and hands its export to BattleLogic.
 * GetTargets turns a strategy into a list of heroes through SelectManager, using the side flags
 * isPlayer and enemyIsPlayer, and OnDMG reports a death back to BattleLogic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle.Logic
{
    [Serializable]
    public class BattleLogicHero
    {

        public long guid;

        public DictHeroHero.Model modelData;

        public bool isPlayer;

        /// <summary>
        /// The side this hero attacks. Init sets it to the opposite of isPlayer; AddMeihuo sets it
        /// equal to isPlayer, so "enemy" targeting in GetTargets then picks this hero's own side.
        /// </summary>
        public bool enemyIsPlayer;

        public BattleLogic logic { get; private set; }

        public DataAttribute attack = new DataAttribute();

        public DataAttribute defence = new DataAttribute();

        public DataAttribute jingu = new DataAttribute();

        public DataAttribute shenfa = new DataAttribute();

        public DataAttribute neili = new DataAttribute();

        public double critRadio;

        public double critDamagePercentAdd;

        public double xixue_factor;

        public double hit_radio;

        public double miss_radio;

        public double pofang_radio;

        public double unjingu;

        public double unXuanyun;

        public double unHunshui;

        public double unXuruo;

        public double unMeihuo;

        public double unJinfa;

        public double unFengyin;

        /// <summary>
        /// Current hp as a fraction of maxHpVal, e.g. 250 of 1000 gives 0.25. Because this is
        /// double division, a maxHpVal of 0 yields Infinity or NaN instead of throwing.
        /// </summary>
        public double hpPercent {
            get {
                return hp / maxHpVal;
            }
        }

        public DataAttribute maxHP = new DataAttribute();

        public DataAttribute maxMp = new DataAttribute();

        public DataAttribute attack_speed = new DataAttribute();

        public List<BattleLogicSkill> skills = new List<BattleLogicSkill>();

        public Dictionary<string, BattleLogicSkill> dictSkills = new Dictionary<string, BattleLogicSkill>();

        /// <summary>
        /// Bonuses derived from base stats, written only by FreshAttribute and added on top of the
        /// DataAttribute values by the *Val properties below.
        /// </summary>
        private double shuxingAttackVal;

        private double shuxingDefenceVal;

        private double shuxingHpVal;

        private double shuxingMpVal;

        /// <summary>
        /// The hp the hero had right after Init, kept apart from hp, which later changes.
        /// </summary>
        public double initHp { get; set; }

        public double weaponFactor;

        /// <summary>
        /// Base attack plus the derived bonus; the bonus part changes only when FreshAttribute is
        /// called again.
        /// </summary>
        public double attackVal {
            get {
				return attack.value + shuxingAttackVal;
            }
        }

        public double defenceVal {
            get {
                return defence.value + shuxingDefenceVal;
            }
        }

        public double maxHpVal {
            get {
                return maxHP.value + shuxingHpVal;
            }
        }

        public double maxMpVal {
            get {
                return maxMp.value + shuxingMpVal;
            }
        }

        public double jinguVal {
            get {
                return jingu.value;
            }
        }

        public double shenfaVal {
            get {
                return shenfa.value;
            }
        }

        public double neiliVal {
            get {
                return neili.value;
            }
        }

        public double attackSpeedVal {
            get {
                return attack_speed.value;
            }
        }

        public double hp;

        public double mp;

        public string Name;

        public int level;

        public int statLev;

        public int pos;

        /// <summary>
        /// Status counters; Tick skips the hero while jingzhi, xuanyun or hunshui is above zero,
        /// and meihuo is kept as a count by AddMeihuo/DesMeihuo.
        /// </summary>
        public int jingzhi;

        public int xuanyun;

        public int hunshui;

        public int xuruo;

        public int jinfa;

        public int meihuo;

        public int fengyin;

        public int cloaking;

        public int renshubiaoji;

        /// <summary>
        /// Positions form a grid three wide, so pos 7 gives row 2 and col 1; GetTargets uses rows 0
        /// to 2.
        /// </summary>
        public int row {
            get {
                return pos / 3;
            }
        }

        public int col {
            get {
                return pos % 3;
            }
        }

        public bool IsCloak {
            get {
                return cloaking > 0;
            }
        }

        public bool IsBeHeiyiBiaoji {
            get {
                return renshubiaoji > 0;
            }
        }

        public bool IsDead {
            get;
            set;
        }

        /// <summary>
        /// The order here matters. logic must be assigned before FreshAttribute, which reads its
        /// conversion rates. FreshAttribute must run before hp and mp are set, because maxHpVal and
        /// maxMpVal include the derived bonuses.
        /// </summary>
        public void Init(BattleLogic logic, bool isPlayer, Battle.Input.InputHero inputHero)
        {
            this.isPlayer = isPlayer;
            this.enemyIsPlayer = !this.isPlayer;

            modelData = inputHero.modelData;

            guid = BattleLogic.GET_GUID;
            this.logic = logic;
            // Physical and magic attack are summed into one attack value, and the two defences
            // into one defence value.
            this.attack.Init(inputHero.inputAttribute.phy_attack + inputHero.inputAttribute.mag_attack);
            this.defence.Init(inputHero.inputAttribute.pyh_def + inputHero.inputAttribute.mag_def);
            this.shenfa.Init(inputHero.inputAttribute.shenfa);
            this.neili.Init(inputHero.inputAttribute.neili);
            this.jingu.Init(inputHero.inputAttribute.jinggu);
            this.attack_speed.Init(inputHero.inputAttribute.attack_speed);
            this.weaponFactor = inputHero.inputAttribute.weaponFactor;
            this.critRadio = inputHero.inputAttribute.crit_radio;
            this.critDamagePercentAdd = inputHero.inputAttribute.crit_dmg_percent;
            this.xixue_factor = inputHero.inputAttribute.xixue_factor;
            this.hit_radio = inputHero.inputAttribute.hit_radio;
            this.miss_radio = inputHero.inputAttribute.miss_radio;
            this.pofang_radio = inputHero.inputAttribute.pofang_radio;
            this.unJinfa = inputHero.inputAttribute.unjinfa;
            this.unjingu = inputHero.inputAttribute.unjinggu;
            this.unXuruo = 0;
            this.unMeihuo = inputHero.inputAttribute.unmeihuo;
            this.unFengyin = inputHero.inputAttribute.unfengyin;
            this.unHunshui = inputHero.inputAttribute.unhunshui;
            this.unXuanyun = inputHero.inputAttribute.unxuanyun;
            // maxHP and maxMp start only from the add_ values; the stat-derived part is added
            // later through FreshAttribute.
            this.maxHP.Init(inputHero.inputAttribute.add_maxhp);
            this.maxMp.Init(inputHero.inputAttribute.add_maxmp);
            this.IsDead = false;
            this.Name = inputHero.Name;
            this.isPlayer = isPlayer;
            this.level = inputHero.level;
            this.statLev = inputHero.starLev;
            this.pos = inputHero.pos;
            InitSkill(inputHero.skillInfos);
            FreshAttribute();
            // For example, if maxHpVal is 1000 after FreshAttribute and inputHero.hpPercent is
            // 0.6, the hero starts with 600 hp, and initHp records 600.
            this.hp = maxHpVal * inputHero.hpPercent;
            this.mp = maxMpVal * inputHero.mpPercent;
            this.initHp = this.hp;
        }


        /// <summary>
        /// Builds one BattleLogicSkill per input entry, keeping the input order in skills and
        /// indexing each skill by its skillId in dictSkills.
        /// </summary>
        public void InitSkill(List<Battle.Input.InputSkill> skillInfos)
        {
            foreach (Battle.Input.InputSkill inputSkill in skillInfos) {
                BattleLogicSkill skill = new BattleLogicSkill();
                skill.Init(this, inputSkill.skillId, inputSkill.skillLev);
                this.skills.Add(skill);
                // Dictionary.Add throws ArgumentException on a repeated skillId. By then that
                // skill has already been appended to skills, so the list and the dictionary no
                // longer match.
                this.dictSkills.Add(inputSkill.skillId, skill);
            }
        }

        /// <summary>
        /// Recomputes the four derived bonuses from the current jingu, shenfa and neili values and
        /// the hero_type of modelData.
        /// </summary>
        public void FreshAttribute()
        {
            // Zeroing first makes repeated calls replace the bonuses instead of adding to them. A
            // hero_type not matched below keeps all four bonuses at zero.
            this.shuxingAttackVal = 0;
            this.shuxingDefenceVal = 0;
            this.shuxingHpVal = 0;
            this.shuxingMpVal = 0;
            // Every stat converts to attack at the same battle_shuxin2attack rate. Defence comes
            // only from shenfa, hp only from jingu, and mp only from neili.
            double base_attackVal = this.jingu.value * this.logic.battle_shuxin2attack;
            double agile_attackVal = this.shenfa.value * this.logic.battle_shuxin2attack;
            double soul_attackVal = this.neili.value * this.logic.battle_shuxin2attack;
            double agile_defVal = this.shenfa.value * this.logic.battle_shuxin2fangyu;
            double base_hpVal = this.jingu.value * this.logic.battle_shuxin2hp;
            double soul_mpVal = this.neili.value * this.logic.battle_shuxin2mp;

            switch ((DictHeroHeroTypeEnum)modelData.hero_type) {
                // daddy sums all three attack parts but halves the other bonuses. For example,
                // with jingu 10, shenfa 20, neili 30 and a rate of 2, the attack bonus is 20+40+60
                // = 120.
                case DictHeroHeroTypeEnum.daddy:
                    this.shuxingAttackVal = base_attackVal + agile_attackVal + soul_attackVal;
                    this.shuxingDefenceVal = agile_defVal * 0.5;
                    this.shuxingHpVal = base_hpVal * 0.5;
                    this.shuxingMpVal = soul_mpVal * 0.5;
                    break;

                // The three single-stat types differ only in which stat feeds attack; their
                // defence, hp and mp bonuses are the full, unhalved values.
                case DictHeroHeroTypeEnum.jingu:
                    this.shuxingAttackVal = base_attackVal;
                    this.shuxingDefenceVal = agile_defVal;
                    this.shuxingHpVal = base_hpVal;
                    this.shuxingMpVal = soul_mpVal;
                    break;

                case DictHeroHeroTypeEnum.shenfa:
                    this.shuxingAttackVal = agile_attackVal;
                    this.shuxingDefenceVal = agile_defVal;
                    this.shuxingHpVal = base_hpVal;
                    this.shuxingMpVal = soul_mpVal;
                    break;

                case DictHeroHeroTypeEnum.neili:
                    this.shuxingAttackVal = soul_attackVal;
                    this.shuxingDefenceVal = agile_defVal;
                    this.shuxingHpVal = base_hpVal;
                    this.shuxingMpVal = soul_mpVal;
                    break;
            }
        }


        /// <summary>
        /// Runs once per battle step. It does nothing once the battle is over, the hero is dead, or
        /// a blocking status counter is positive.
        /// </summary>
        public void Tick(float deltaTime)
        {
            if (logic.isOver)
                return;

            if (this.IsDead)
                return;

            if (this.jingzhi > 0)
                return;

            if (this.xuanyun > 0)
                return;

            if (this.hunshui > 0)
                return;

            // At most one skill fires per tick, and its export is queued on BattleLogic instead of
            // being applied here.
            BattleLogicSkill firstReadySkill = GetReadySkill();

            if (firstReadySkill != null) {
                BattleLogicOneSkillExport skillExport = firstReadySkill.StartSkill();
                logic.AddSkillExport(skillExport);
            }

        }


        /// <summary>
        /// Scans skills in input order, so an earlier skill always wins when several are ready at
        /// once. Returns null when none is ready.
        /// </summary>
        public BattleLogicSkill GetReadySkill()
        {
            foreach (BattleLogicSkill skill in this.skills) {
                if (skill.IsReady()) {
                    return skill;
                }
            }

            return null;
        }


        /// <summary>
        /// The crit roll and multiplier come from the attacker (source), including its logic's
        /// randomUtil, while the hp loss and the death check apply to this hero.
        /// </summary>
        public void OnDMG(BattleLogicHero source, double value, ref BattleLogicExportProp exProp)
        {
            
            // For example, with critDamagePercentAdd 0.5, a 100-damage hit that crits becomes 150.
            if (source.critRadio >= source.logic.randomUtil.value) {

                value *= (1 + source.critDamagePercentAdd);
                exProp.isCrit = true;
            }

            // The exported value is truncated to int, but hp is reduced by the full double. So
            // 99.9 damage shows as 99 yet removes 99.9 hp.
            exProp.value = (int)value;
            exProp.propID = DictHeroExportPropEnum.DMG;
            this.hp -= value;

            
            // Reaching exactly 0 hp also counts as death, and BattleLogic is told about it
            // immediately.
            if (this.hp <= 0) {
                this.IsDead = true;
                this.logic.OnHeroDead(this);
            }
        }

        /// <summary>
        /// Adds hp for this hero's own lifesteal, clamped at maxHpVal. Unlike OnTreat, it writes no
        /// export entry.
        /// </summary>
        public void OnAttackXixue(double value)
        {
            this.hp += value;

            if (this.hp > this.maxHpVal)
                this.hp = this.maxHpVal;
        }

        /// <summary>
        /// The export reports the full heal amount, not the amount applied. With hp 900, max 1000
        /// and value 200, hp becomes 1000 while exProp.value is 200.
        /// </summary>
        public void OnTreat(BattleLogicHero source, double value, ref BattleLogicExportProp exProp)
        {
            exProp.value = (int)value;
            exProp.propID = DictHeroExportPropEnum.ADDHP;

            this.hp += value;

            if (this.hp > this.maxHpVal)
                this.hp = this.maxHpVal;
        }

        /// <summary>
        /// A counter, so stacked applications each need a matching DesMeihuo. Each application
        /// points enemy targeting at this hero's own side.
        /// </summary>
        public void AddMeihuo()
        {
            meihuo++;
            enemyIsPlayer = isPlayer;
        }

        /// <summary>
        /// The side flag is restored only when the counter reaches zero or below. After two
        /// AddMeihuo calls and one DesMeihuo, the hero still targets its own side.
        /// </summary>
        public void DesMeihuo()
        {
            meihuo--;
            if (meihuo <= 0) {
                enemyIsPlayer = !isPlayer;
            }
        }

        /// <summary>
        /// Builds the target list for a strategy. Any strategy can return an empty list when no
        /// hero qualifies.
        /// </summary>
        public List<BattleLogicHero> GetTargets(SelectTargetStrategy selectTargetStrategy, bool targetIsEnemy)
        {
            // targetIsEnemy picks enemyIsPlayer, which follows the meihuo state. Otherwise the
            // hero's own side is used.
            bool targetIsPlayer = targetIsEnemy ? enemyIsPlayer : isPlayer;

            List<BattleLogicHero> targets = new List<BattleLogicHero>();

            switch (selectTargetStrategy) {

                case SelectTargetStrategy.FIRST:

                    BattleLogicHero firstHero = SelectManager.GetFirstActor(this, targetIsPlayer);

                    if (firstHero != null)
                        targets.Add(firstHero);

                    break;

                case SelectTargetStrategy.ALL:

                    targets = SelectManager.GetCampActors(this, targetIsPlayer);

                    break;

                // Falls back front to back, rows 0, 1, then 2, until a row has anyone. The next
                // two strategies use orders 1, 0, 2 and 2, 1, 0.
                case SelectTargetStrategy.FRONT_ROW:

                    targets = SelectManager.GetActorsByRow(this, 0, targetIsPlayer);

                    if (targets.Count <= 0)
                        targets = SelectManager.GetActorsByRow(this, 1, targetIsPlayer);

                    if (targets.Count <= 0)
                        targets = SelectManager.GetActorsByRow(this, 2, targetIsPlayer);

                    break;

                case SelectTargetStrategy.MIDDLE_ROW:

                    targets = SelectManager.GetActorsByRow(this, 1, targetIsPlayer);

                    if (targets.Count <= 0)
                        targets = SelectManager.GetActorsByRow(this, 0, targetIsPlayer);

                    if (targets.Count <= 0)
                        targets = SelectManager.GetActorsByRow(this, 2, targetIsPlayer);

                    break;

                case SelectTargetStrategy.BACK_ROW:

                    targets = SelectManager.GetActorsByRow(this, 2, targetIsPlayer);

                    if (targets.Count <= 0)
                        targets =  SelectManager.GetActorsByRow(this, 1, targetIsPlayer);

                    if (targets.Count <= 0)
                        targets = SelectManager.GetActorsByRow(this, 0, targetIsPlayer);

                    break;

                // One random hero plus the first actor, added only if the random pick was a
                // different hero. This gives one or two targets.
                case SelectTargetStrategy.RANDOM2_FIRST:

                    BattleLogicHero firstRandomHero = SelectManager.GetRandomActor(this, targetIsPlayer);

                    if (firstRandomHero != null)
                        targets.Add(firstRandomHero);

                    BattleLogicHero mostHero = SelectManager.GetFirstActor(this, targetIsPlayer);
                    
                    if (mostHero != null && !targets.Contains(mostHero))
                        targets.Add(mostHero);

                    break;

                // Up to two random heroes, plus the first actor when it is not already among them,
                // so at most three targets.
                case SelectTargetStrategy.RANDOM3_FIRST:

                    List<BattleLogicHero> randomHeros = SelectManager.GetRandomNumActors(this, targetIsPlayer, 2, false);

                    targets.AddRange(randomHeros);

                    BattleLogicHero firstHeroR3 = SelectManager.GetFirstActor(this, targetIsPlayer);

                    if (firstHeroR3 != null && !targets.Contains(firstHeroR3))
                        targets.Add(firstHeroR3);

                    break;

                case SelectTargetStrategy.RANDOM1:

                    BattleLogicHero r1Hero = SelectManager.GetRandomActor(this, targetIsPlayer);

                    if (r1Hero != null)
                        targets.Add(r1Hero);
                    break;

                case SelectTargetStrategy.RANDOM2:

                    List<BattleLogicHero> r2Heros = SelectManager.GetRandomNumActors(this, targetIsPlayer, 2, false);

                    targets.AddRange(r2Heros);

                    break;

                case SelectTargetStrategy.RANDOM3:

                    List<BattleLogicHero> r3Heros = SelectManager.GetRandomNumActors(this, targetIsPlayer, 3, false);

                    targets.AddRange(r3Heros);

                    break;

                // Takes the whole column of the first actor, e.g. a first actor at pos 4 gives col
                // 1.
                case SelectTargetStrategy.LINE_COLLUM:

                    BattleLogicHero firstHeroLine = SelectManager.GetFirstActor(this, targetIsPlayer);

                    if (firstHeroLine != null)
                        targets = SelectManager.GetActorsByCol(this, firstHeroLine.col, targetIsPlayer);

                    break;

                // The first actor only gates this case. The rows hit are this hero's own row and,
                // when that row is below 2, the row after it, taken from the target side.
                case SelectTargetStrategy.CENTER_FRONT_ROW:

                    BattleLogicHero firstCenterHero = SelectManager.GetFirstActor(this, targetIsPlayer);

                    if (firstCenterHero != null) {
                        List<BattleLogicHero> centerTargets = SelectManager.GetActorsByRow(this, this.row, targetIsPlayer);

                        targets.AddRange(centerTargets);

                        if (this.row < 2) {
                            List<BattleLogicHero> centerTargetNextRow = SelectManager.GetActorsByRow(this, this.row + 1, targetIsPlayer);

                            targets.AddRange(centerTargetNextRow);
                        }
                    }
                    break;

                // Picks a random hero other than the first actor. It gives nothing when the first
                // actor is the only candidate or when there is no first actor.
                case SelectTargetStrategy.NOT_FIRST_RANDOM:

                    BattleLogicHero notFirstHero = SelectManager.GetFirstActor(this, targetIsPlayer);

                    if (notFirstHero != null) {

                        notFirstHero = SelectManager.GetRandomActorExclusive(this, targetIsPlayer, notFirstHero);

                        if (notFirstHero != null)
                            targets.Add(notFirstHero);
                    }

                    break;

                // These three lowest-value strategies search the side given by isPlayer, not
                // targetIsPlayer, so targetIsEnemy and meihuo do not change them.
                case SelectTargetStrategy.MIN_HP:

                    BattleLogicHero minHpHero = SelectManager.GetMinHpActor(this, isPlayer);

                    if (minHpHero != null)
                        targets.Add(minHpHero);

                    break;

                case SelectTargetStrategy.MIN_ATTACK:

                    BattleLogicHero minAttackHero = SelectManager.GetMinAttackActor(this, isPlayer);

                    if (minAttackHero != null)
                        targets.Add(minAttackHero);

                    break;

                case SelectTargetStrategy.MIN_HP_PERCENT:

                    BattleLogicHero minHpPercentHero = SelectManager.GetMinHPPercentActor(this, isPlayer);

                    if (minHpPercentHero != null)
                        targets.Add(minHpPercentHero);

                    break;

                // Any strategy not listed falls back to the first actor, the same as FIRST.
                default:

                    BattleLogicHero defaultTarget = SelectManager.GetFirstActor(this, targetIsPlayer);

                    if (defaultTarget != null)
                        targets.Add(defaultTarget);

                    break;
            }

            return targets;
        }
    }
}
