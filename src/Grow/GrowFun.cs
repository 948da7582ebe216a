/*
 * Holds the shared game state: the signed-in player's GrowFullPlayer, zone and global configs,
 * menpai data, hint data, random helpers and tuning values. InitInstData must run first. It loads
 * tuning values from the system config table, seeds the random helpers, stores the player under
 * selfPid and computes all hints, and growFullPlayer plus most methods here depend on that player
 * being stored. Later server data arrives through SyncInstData, SyncTickData and SyncEvetyDayData,
 * and of these only SyncInstData reruns FreshTips. Most public query methods simply forward to
 * growFullPlayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.Communication;
using ProtoBuf;

namespace Grow
{
    public class GrowFun
    {
        /// <summary>
        /// These are defaults; InitInstData replaces each one whose key exists in the system config
        /// table. They are static, so Release does not restore them.
        /// </summary>
        public static int resetShuxingCostRuby = 100;
        public static int maxHeroStar = 6;
        public static int maxEquipStar = 5;
        public static int maxHeroLevel = 100;
        public static int maxEquipLevel = 99;
        public static int menpaiCangBaoGeDiweiLev = 5;
        public static int menpaiBossCoolDownSecond = 300;
        public static int menpaiBossResetCoolDownCostRuby = 50;
        public static int worldBossBuyCountRuby = 50;


        /// <summary>
        /// Backing field for Ins, created on first access and cleared by Release.
        /// </summary>
        private static GrowFun ins;

        /// <summary>
        /// Each is seeded in InitInstData from the server time in ticks plus the player id.
        /// battleDropUtil supplies the rolls in GetCopyDrop.
        /// </summary>
        public RandomUtil randomUtil = new RandomUtil();
        public RandomUtil battleDropUtil = new RandomUtil();
        public RandomUtil choukaDropUtil = new RandomUtil();

        public PBInstAccount instAccount;

        /// <summary>
        /// Keyed by player id; the entry under selfPid is the signed-in player.
        /// </summary>
        public Dictionary<long, GrowFullPlayer> players = new Dictionary<long, GrowFullPlayer>();
        public int currentPvpRank;

        public Dictionary<string, SCGetTopLevel> rankInfos = new Dictionary<string, SCGetTopLevel>();
        public List<string> serverPushMessages = new List<string>();

        public Dictionary<string, GrowZoneConfig> zoneConfigs = new Dictionary<string, GrowZoneConfig>();

        public Dictionary<string, GrowGlobalConfigData> globalConfigDatas = new Dictionary<string, GrowGlobalConfigData>();

        public GrowGlobalMenpaiData globalMenPai;

        public List<ZoneInfo> zoneInfos = new List<ZoneInfo>();

        /// <summary>
        /// FreshTips replaces this with a new instance on every pass.
        /// </summary>
        public GrowTip tipData = new GrowTip();
        public GrowDongFuTip dongfuTip = new GrowDongFuTip();

        public Dictionary<int, List<ChatListItem>> infos = new Dictionary<int, List<ChatListItem>>();

        public GrowMenpaiBoss menpaiBoss = new GrowMenpaiBoss();

        public GrowGuideData guideData = new GrowGuideData();

        public GrowFun()
        {
        }

        public static GrowFun Ins
        {
            get
            {
                // After Release, the next access creates an empty instance that needs InitInstData
                // again before growFullPlayer can be read.
                if (ins == null)
                {
                    ins = new GrowFun();
                }
                return ins;
            }
        }

        public static void Release()
        {
            ins = null;
        }

        /// <summary>
        /// Set only by InitInstData. The Dictionary indexer in growFullPlayer throws
        /// KeyNotFoundException when no player is stored under this id, for example before that
        /// call.
        /// </summary>
        public long selfPid { get; private set; }

        public GrowFullPlayer growFullPlayer
        {
            get
            {
                return players[selfPid];
            }
        }

        public void InitInstData(SCBeginGame scmsg)
        {
            DictSystemConfig.Model confModel;

            // Each key is optional, and a missing row keeps the default. A row that is present
            // must parse as an int, or int.Parse throws.
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("resetShuxingCostRuby");
            if (confModel != null)
            {
                resetShuxingCostRuby = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("maxHeroStar");
            if (confModel != null)
            {
                maxHeroStar = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("maxEquipStar");
            if (confModel != null)
            {
                maxEquipStar = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("maxHeroLevel");
            if (confModel != null)
            {
                maxHeroLevel = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("maxEquipLevel");
            if (confModel != null)
            {
                maxEquipLevel = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("menpaiCangBaoGeDiweiLev");
            if (confModel != null)
            {
                menpaiCangBaoGeDiweiLev = int.Parse(confModel.val);
            }
            // The config key here is menpaiBossCoolDown, without the Second suffix that the field
            // name has.
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("menpaiBossCoolDown");
            if (confModel != null)
            {
                menpaiBossCoolDownSecond = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("worldBossBuyCountRuby");
            if (confModel != null)
            {
                worldBossBuyCountRuby = int.Parse(confModel.val);
            }
            confModel = DictDataManager.Instance.dictSystemConfig.GetModel("menpaiBossResetCoolDownCostRuby");
            if (confModel != null)
            {
                menpaiBossResetCoolDownCostRuby = int.Parse(confModel.val);
            }

            randomUtil.SetSeed(ServerTimerTool.CurrentTime.Ticks + scmsg.instPlayer.id);
            battleDropUtil.SetSeed(ServerTimerTool.CurrentTime.Ticks + scmsg.instPlayer.id);
            choukaDropUtil.SetSeed(ServerTimerTool.CurrentTime.Ticks + scmsg.instPlayer.id);
            selfPid = scmsg.instPlayer.id;
            // The player is stored before the refresh calls below because FreshTips and
            // FreshDongfuTip both read it through growFullPlayer.
            players[selfPid] = new GrowFullPlayer();
            players[selfPid].InitInstData(scmsg);

            AddZoneConfigDatas(scmsg.instConfig);

            AddGlobalConfigDatas(scmsg.configData);

            globalMenPai = new GrowGlobalMenpaiData(scmsg.customMenpaiInfo);

            guideData.SetDataBySetverData(string.Empty);


            FreshTips();
            dongfuTip.FreshDongfuTip();
        }

        public void SyncInstData(SCSyncInstData scmsg)
        {
            // Dongfu hints are not refreshed here; the dongfu request callbacks call
            // FreshDongfuTip themselves.
            growFullPlayer.SyncInstData(scmsg);
            FreshTips();
        }

        public void SyncTickData(SCUpdateTickData scmsg)
        {
            // Mails change here without a FreshTips call, so mailTip keeps its old value until the
            // next SyncInstData or InitInstData.
            growFullPlayer.AddOrUpdateInstMails(scmsg.instMails);

            // Pushed messages only accumulate; nothing in this class removes them.
            serverPushMessages.AddRange(scmsg.serverPushMessages);

        }

        public void SyncEvetyDayData(SCUpdateEveryDayData scmsg)
        {
            // Tasks, props, chapters and shops are updated without FreshTips, so the task, sign
            // and other hints change only on the next refresh.
            growFullPlayer.AddOrUpdateInstTasks(scmsg.instTasks);
            growFullPlayer.AddOrUpdateInstPlayerProps(scmsg.instPlayerProps);
            growFullPlayer.AddOrUpdateInstChapters(scmsg.instChapters);
            growFullPlayer.AddOrUpdateShopTypeDatas(scmsg.instPlayerShops);
        }

        private void AddZoneConfigDatas(List<PBInstConfig> configs)
        {
            for (int i = 0; i < configs.Count; i++)
            {
                // Keyed by name, so a later entry with the same name replaces an earlier one.
                zoneConfigs[configs[i].name] = new GrowZoneConfig(configs[i]);
            }
        }

        private void AddGlobalConfigDatas(List<PBConfigData> configs)
        {
            for (int i = 0; i < configs.Count; i++)
            {
                globalConfigDatas[configs[i].name] = new GrowGlobalConfigData(configs[i]);
            }
        }

        /// <summary>
        /// 刷新，处理各种tips
        /// </summary>
        private void FreshTips()
        {
            // Starting from a new GrowTip means each flag reflects only the state seen in this
            // pass.
            tipData = new GrowTip();
            foreach (var item in growFullPlayer.heros)
            {
                // Slot n of equipGEs uses equip type vlas[n]. The result, a spare equip or null,
                // is stored in equipsTips[n].
                for (int n = 0; n < item.Value.equipGEs.Length; n++)
                {
                    var equipType = DictEquipEquipTypeEnumString.vlas[n];
                    item.Value.equipsTips[n] = CanTipEquip(item.Value, item.Value.equipGEs[n], equipType);
                }

                for (int n = 0; n < item.Value.magicGEs.Length; n++)
                {
                    // Magic slots follow the gear slots in the type list, so magic slot 0 uses
                    // vlas[7] and slot 1 uses vlas[8].
                    var equipType = DictEquipEquipTypeEnumString.vlas[7 + n];
                    item.Value.magicTips[n] = CanTipEquip(item.Value, item.Value.magicGEs[n], equipType);
                }

            }

            //任务
            foreach (var item in growFullPlayer.tasks)
            {
                // The real state is recomputed before it is read on the next line.
                item.Value.SetRealState();

                // State 1 with trigger_enum 1 raises the hint for its task_type. Main and day
                // tasks also set the general taskTip, while menpai tasks set only menPaiTaskTip.
                // State 1 with any other trigger_enum only logs an error.
                if (item.Value.GetRealState() == 1)
                {
                    if (item.Value.modelData.trigger_enum == 1)
                    {
                        if (item.Value.modelData.task_type == "main")
                        {
                            tipData.taskTip = true;
                            tipData.mainTaskTip = true;
                        }
                        else if (item.Value.modelData.task_type == "day")
                        {
                            tipData.taskTip = true;
                            tipData.dayTaskTip = true;
                        }
                        else if (item.Value.modelData.task_type == "menpai")
                        {
                            tipData.menPaiTaskTip = true;
                        }
                    }
                    else
                    {
                        Debug.LogError("非奖励任务不应该出现:" + item.Value.modelData.id);
                    }
                }

            }

            //每天签到 签到次数
            PBInstPlayerProp signnDayliCountInstPlayerProp = growFullPlayer.instPlayerProps["sign_count"].instPlayerProp;
            // A daily sign count of 0 or less shows the sign hint.
            if (signnDayliCountInstPlayerProp.dayliCount <= 0)
            {
                tipData.signTip = true;
            }

            foreach (var item in growFullPlayer.mails)
            {
                // Any mail with read state 0 sets the hint, and the loop stops at the first one
                // found.
                if (item.Value.GetReatState() == 0)
                {
                    tipData.mailTip = true;
                    break;
                }
            }

            // Holding an exp item is enough for the hero hint. Otherwise any hero in sortedHeros
            // with its own heroTip sets it.
            if (growFullPlayer.hasPlayerGoodExpItem)
            {
                tipData.heroTip = true;
            }
            else
            {
                foreach (var item in growFullPlayer.sortedHeros)
                {
                    if (item.heroTip)
                    {
                        tipData.heroTip = true;
                        break;
                    }
                }
            }

            // Needs a main hero. Today's shuangxiu count is compared with the allowed count for
            // the player level: 2 used of 3 gives the hint, 3 of 3 does not.
            if (growFullPlayer.mainHero != null)
            {
                DictPlayerShuangxiu.Model m = DictDataManager.Instance.dictPlayerShuangxiu.GetModel(growFullPlayer.playerLev);
                GrowPlayerProp gActionCountProp;
                gActionCountProp = growFullPlayer.instPlayerProps["shuangxiu_count"];
                if (gActionCountProp.instPlayerProp.dayliCount < m.count)
                {
                    tipData.girlShuangxiuTip = true;
                }
            }

            //进阶
            {
                // Starts true and ANDs in each advance condition, so the hint means every
                // condition passes. An empty advance_task list gives true.
                bool all = true;
                DictPlayerXiuweiLev.Model model = growFullPlayer.jingjieLevModel;
                //有要求，而且不满足要求
                List<string> needTasks = model.advance_task;
                foreach (var taskId in needTasks)
                {
                    BaseCheckCondition baseObj = BaseCheckCondition.GetConditonObject(taskId);
                    bool taskCome = baseObj.CheckCondition();
                    all &= taskCome;
                }



                tipData.jingjieTip = all;
            }

            // Shown once the yueli value reaches the level's upExp, e.g. 500 of 500.
            if (growFullPlayer.growSimplePlayer.yueliLevModel.upExp <= growFullPlayer.growSimplePlayer.yueli_val)
            {
                tipData.yueliTip = true;
            }



            if (growFullPlayer.growMenPai.menpaiId > 0)
            {
                //有门派的时候显示红点，无门派的时候不显示
                PBInstPlayerProp signnDayliCountInstPlayerProp2 = growFullPlayer.instPlayerProps["zongmenfuli_count"].instPlayerProp;
                // Only for players in a menpai, and only when the daily count is exactly 0.
                if (signnDayliCountInstPlayerProp2.dayliCount == 0)
                {
                    tipData.zongmenFuliTip = true;
                }

            }
        }

        /// <summary>
        /// Finds a spare equip of equipType that hero gh could wear instead of currentEquip,
        /// skipping any id in exclusiveEquipUids. Candidates are read from
        /// classTypeEquips[equipType] in list order. An item is skipped if it is excluded, worn by
        /// any hero (heroUid &gt; 0), or a weapon whose equip_sub_type is not in the hero's
        /// weapon_type. Returns the first remaining item, or null if none qualifies.
        /// </summary>
        public GrowEquip CanTipEquip(GrowHero gh, GrowEquip currentEquip, string equipType, List<long> exclusiveEquipUids)
        {
            //已经穿上的装备
            if (currentEquip == null)
            {
                //无装备
                //无装备，就看英雄 查找有无可穿戴装备
                if (GrowFun.Ins.growFullPlayer.classTypeEquips[equipType].Count > 0)
                {
                    foreach (var item in GrowFun.Ins.growFullPlayer.classTypeEquips[equipType])
                    {
                        //避免把当前选中排除
                        if (exclusiveEquipUids.Contains(item.instEquip.id))
                        {
                            continue;
                        }

                        //英雄穿戴
                        if (item.instEquip.heroUid > 0)
                        {
                            continue;
                        }

                        //武器类型判断
                        if (item.modelData.equip_type == "weapon"
                            && gh.modelData.weapon_type.Contains(item.modelData.equip_sub_type) == false)
                        {
                            continue;
                        }
                        return item;
                    }
                }
            }
            else
            {
                //有装备
                //先比优先级  看已装备和原有
                if (GrowFun.Ins.growFullPlayer.classTypeEquips[equipType].Count > 0)
                {
                    foreach (var item in GrowFun.Ins.growFullPlayer.classTypeEquips[equipType])
                    {
                        //避免把当前选中排除
                        if (exclusiveEquipUids.Contains(item.instEquip.id))
                        {
                            continue;
                        }

                        //优先顺序比当前品阶高的
                        if (currentEquip.instEquip.id == item.instEquip.id)
                        {
                            break;
                        }
                        else
                        {
                            //英雄穿戴
                            if (item.instEquip.heroUid > 0)
                            {
                                continue;
                            }

                            //武器类型判断
                            if (item.modelData.equip_type == "weapon"
                                && gh.modelData.weapon_type.Contains(item.modelData.equip_sub_type) == false)
                            {
                                continue;
                            }
                            return item;
                        }

                    }
                }

            }

            return null;
        }

        /// <summary>
        /// Runs the same search as the public overload but without an exclusion list; FreshTips
        /// uses it for slot hints. An equipped item of quality 12 or higher never gets a
        /// suggestion.
        /// </summary>
        private GrowEquip CanTipEquip(GrowHero gh, GrowEquip currentEquip, string equipType)
        {
            //已经穿上的装备
            if (currentEquip != null && currentEquip.modelData.qulity >= 12)
            {
                return null;
            }

            if (currentEquip == null)
            {
                //无装备
                //无装备，就看英雄 查找有无可穿戴装备
                if (GrowFun.Ins.growFullPlayer.classTypeEquips[equipType].Count > 0)
                {
                    foreach (var item in GrowFun.Ins.growFullPlayer.classTypeEquips[equipType])
                    {
                        //英雄穿戴
                        if (item.instEquip.heroUid > 0)
                        {
                            continue;
                        }

                        //武器类型判断
                        if (item.modelData.equip_type == "weapon"
                            && gh.modelData.weapon_type.Contains(item.modelData.equip_sub_type) == false)
                        {
                            continue;
                        }
                        return item;
                    }
                }
            }
            else
            {
                //有装备
                //先比优先级  看已装备和原有
                if (GrowFun.Ins.growFullPlayer.classTypeEquips[equipType].Count > 0)
                {
                    foreach (var item in GrowFun.Ins.growFullPlayer.classTypeEquips[equipType])
                    {
                        //优先顺序比当前品阶高的
                        if (currentEquip.instEquip.id == item.instEquip.id)
                        {
                            break;
                        }
                        else
                        {
                            //英雄穿戴
                            if (item.instEquip.heroUid > 0)
                            {
                                continue;
                            }

                            //武器类型判断
                            if (item.modelData.equip_type == "weapon"
                                && gh.modelData.weapon_type.Contains(item.modelData.equip_sub_type) == false)
                            {
                                continue;
                            }
                            return item;
                        }

                    }
                }
            }

            return null;
        }

        public void FreshHeroDictData()
        {
            //刷新英雄的数据
            var m = DictDataManager.Instance.dictPlayerSelectHeroImage.GetModel((int)GetLongPropValByPropEnum("player_select_hero_image_id"));
            var dictHero = DictDataManager.Instance.dictHeroHero.GetModel(growFullPlayer.mainHeroId);
            // Writes the selected image's icon and resource name, and the player's name, into the
            // main hero's table model.
            dictHero.hero_icon = m.hero_icon;
            dictHero.resoure_name = m.resoure_name;
            dictHero.name = growFullPlayer.instPlayer.name;
        }

        //取资源掉落
        public int GetCopyDrop(string copyDropGroupId, ref List<string> dropGetEquips, ref List<string> dropGetGoods, ref List<int> dropGetGoodNum)
        {
            // Returns -1 when the group id has no drop rows and 0 otherwise. Results are appended
            // to the caller's lists, which must already exist.
            var dropModels = DictDataManager.Instance.dictChapterCopyDrop.GetModels(copyDropGroupId);
            if (dropModels == null)
            {
                return -1;
            }

            foreach (var item in dropModels)
            {
                // Each equip id in a row is tested on its own against drop_equip_radio using
                // battleDropUtil, so one row can yield several equips, one or none.
                foreach (var m in item.equip_id)
                {
                    if (item.drop_equip_radio >= battleDropUtil.value)
                    {
                        dropGetEquips.Add(m);
                    }
                }

                foreach (var m in item.good_id)
                {
                    if (item.drop_good_radio >= battleDropUtil.value)
                    {
                        // Goods and their counts are appended together, so dropGetGoods[i] pairs
                        // with dropGetGoodNum[i]. All goods from one row share that row's
                        // good_num.
                        dropGetGoods.Add(m);
                        dropGetGoodNum.Add(item.good_num);
                    }
                }

            }

            return 0;
        }

        /// <summary>
        /// 获取打表版本号
        /// </summary>
        public string dictVersion
        {
            get
            {
                GrowGlobalConfigData versionConfig;
                // TryGetValue leaves versionConfig null when the key is missing, and the getter
                // then returns an empty string.
                globalConfigDatas.TryGetValue("dict_version", out versionConfig);
                if (versionConfig != null)
                {
                    return versionConfig.instConfigData.info;
                }
                return string.Empty;
            }
        }

        public static void SortGirls(List<DictHeroHero.Model> sortedHero)
        {
            // Owned heroes sort before unowned ones. Owned heroes sort by quality, then level,
            // then star, then attack, each descending; unowned heroes put summonable ones first,
            // then higher quality. Negating CompareTo gives the descending order: quality 5
            // against 3 yields -(1) = -1, so the quality 5 hero comes first.
            sortedHero.Sort((x, y) =>
            {
                var xGh = GrowFun.Ins.growFullPlayer.GetGrowHero(x.id);
                var yGh = GrowFun.Ins.growFullPlayer.GetGrowHero(y.id);

                bool xvalid = GrowHero.CanSummon(x.id);
                bool yvalid = GrowHero.CanSummon(y.id);

                //1、拥有比未拥有好
                //2、拥有的 品级高 等级高 星级高 战力高
                //3、未拥有 能召唤的靠前 品级高
                if (xGh != null && yGh != null)
                {
                    if (xGh.modelData.qulity != yGh.modelData.qulity)
                    {
                        //数值大的在前面
                        return -xGh.modelData.qulity.CompareTo(yGh.modelData.qulity);
                    }
                    if (xGh.instHero.level != yGh.instHero.level)
                    {
                        return -xGh.instHero.level.CompareTo(yGh.instHero.level);
                    }
                    if (xGh.instHero.starLev != yGh.instHero.starLev)
                    {
                        return -xGh.instHero.starLev.CompareTo(yGh.instHero.starLev);
                    }

                    return -xGh.attack.CompareTo(yGh.attack);
                }
                else if (xGh == null && yGh == null)
                {
                    //都没有
                    if (xvalid != yvalid)
                    {
                        //能召唤的靠前，因为在做召唤任务
                        return -xvalid.CompareTo(yvalid);
                    }
                    // Among unowned heroes with the same summon state, the higher table quality
                    // goes first.
                    return -x.qulity.CompareTo(y.qulity);
                }
                else if (xGh == null)
                {
                    // Exactly one hero is owned here: an unowned x goes after y, and an owned x
                    // goes before it.
                    return 1;
                }
                else
                {
                    return -1;
                }


            });
        }


        /// <summary>
        /// Read-only views of the flags that FreshTips fills into tipData.
        /// </summary>
        public bool mailTip
        {
            get
            {
                return tipData.mailTip;
            }
        }

        public bool taskTip
        {
            get
            {
                return tipData.taskTip;
            }
        }

        public bool mainTaskTip
        {
            get
            {
                return tipData.mainTaskTip;
            }
        }

        public bool menPaiTaskTip
        {
            get
            {
                return tipData.menPaiTaskTip;
            }
        }

        public bool dayTaskTip
        {
            get
            {
                return tipData.dayTaskTip;
            }
        }

        public bool signTip
        {
            get
            {
                return tipData.signTip;
            }
        }

        public bool heroTip
        {
            get
            {
                return tipData.heroTip;
            }
        }

        public bool girlTip
        {
            get
            {
                return tipData.girlTip;
            }
        }

        /// <summary>
        /// The methods from here to the end forward to growFullPlayer or its growSimplePlayer with
        /// the same arguments and results.
        /// </summary>
        public List<GrowEquip> GetOtherNotUsedGrowEquips(GrowEquip sourceEquip)
        {
            return growFullPlayer.GetOtherNotUsedGrowEquips(sourceEquip);
        }

        public List<GrowEquip> GetGrowEquips(string equipId)
        {
            return growFullPlayer.GetGrowEquips(equipId);
        }

        public GrowEquip GetGrowEquipByUid(long id)
        {
            return growFullPlayer.GetGrowEquipByUid(id);
        }

        public GrowHero GetGrowHero(string id)
        {
            return growFullPlayer.GetGrowHero(id);
        }

        public GrowGood GetGrowGood(string id)
        {
            return growFullPlayer.GetGrowGood(id);
        }

        public GrowTask GetGrowTask(string key)
        {
            return growFullPlayer.GetGrowTask(key);
        }

        public GrowChapter GetGrowChapter(string id)
        {
            return growFullPlayer.GetGrowChapter(id);
        }

        /// <summary>
        /// 获取数量
        /// </summary>
        /// <param name="classId">类型</param>
        /// <param name="propId">属性</param>
        /// <param name="objId">具体</param>
        /// <returns></returns>
        public long GetGrowNum(string classId, string propId, string objId)
        {
            return growFullPlayer.GetGrowNum(classId, propId, objId);
        }

        public GrowHero GetGrowHeroByHeroUId(long heroUid)
        {
            return growFullPlayer.GetGrowHeroByHeroUId(heroUid);
        }

        public long GetLongPropValByPropEnum(string propEnum)
        {
            return growFullPlayer.GetLongPropValByPropEnum(propEnum);
        }

        public string GetStringPropValByPropEnum(string propEnum)
        {
            return growFullPlayer.GetStringPropValByPropEnum(propEnum);
        }

        public GrowPlayerProp GetGrowPropByPropEnum(string propEnum)
        {
            return growFullPlayer.GetGrowPropByPropEnum(propEnum);
        }

        /// <summary>
        /// 获取装备总数
        /// </summary>
        /// <returns></returns>
        public int GetEquipCount()
        {
            return growFullPlayer.GetEquipCount();
        }

        public bool CheckCondition(List<string> rewards)
        {
            return growFullPlayer.CheckCondition(rewards);
        }

        public List<string> GetPlayerHeroArrays()
        {
            return growFullPlayer.growSimplePlayer.GetPlayerHeroArrays();
        }

        public void SetPlayerHeroArrays(List<string> arrays)
        {
            growFullPlayer.growSimplePlayer.SetPlayerHeroArrays(arrays);
        }

        public bool IsHeroExistArray(string heroId)
        {
            return growFullPlayer.growSimplePlayer.IsHeroExistArray(heroId);
        }

        public bool AddPlayerHeroArray(string heroId)
        {
            return growFullPlayer.growSimplePlayer.AddPlayerHeroArray(heroId);
        }

        public bool DeletePlayerHeroArray(string heroId)
        {
            return growFullPlayer.growSimplePlayer.DeletePlayerHeroArray(heroId);
        }
    }
}
