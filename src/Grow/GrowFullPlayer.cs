/*
 * Holds one player's full client-side state, either the local player or another player being
 * viewed, as dictionaries of wrapper objects built from server instance messages for heroes,
 * equips, goods, skills, tasks, props, mails, chapters and shops. A full load fills every
 * collection through the AddOrUpdate methods and then rebuilds derived data in a fixed order:
 * sorted and categorised lists, hero equip slots, hero and equip skill maps, and finally the
 * player's attributes. A sync message applies updates, then adds, then deletes, and rebuilds only
 * the derived lists whose source kinds changed. Callers then read the lookups, counts and sorted
 * lists, and most player-level values are forwarded from the GrowSimplePlayer created at load
 * time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.Communication;

namespace Grow
{
    /// <summary>
    /// Passed as the owner to every wrapper it creates. The dictionaries start empty and the
    /// forwarding properties need growSimplePlayer, so one of the two Init methods must run before
    /// anything else is used.
    /// </summary>
    public class GrowFullPlayer
    {
        /// <summary>
        /// 人至多六个为装备列表最多长度
        /// </summary>
        public const int arrayMaxCount = 6;
        /// <summary>
        /// Set to true by InitInstData and false by InitOtherInistData; nothing else in this class
        /// changes it.
        /// </summary>
        public bool isSelf;
        /// <summary>
        /// Created by both Init methods. instPlayer and the player-level properties near the end of
        /// the class read through it, so they throw NullReferenceException before initialisation.
        /// </summary>
        public GrowSimplePlayer growSimplePlayer;
        public GrowMenPai growMenPai;
        public const long realYea2GameYear = 8082;
        /// <summary>
        /// Keyed by the string hero id, while kv_heros below holds the same objects keyed by the
        /// hero's instance uid (instHero.id); add and remove keep the two maps in step, and uid
        /// lookups go through kv_heros.
        /// </summary>
        public Dictionary<string, GrowHero> heros = new Dictionary<string, GrowHero>();//对英雄的实例数据引用
        private Dictionary<long, GrowHero> kv_heros = new Dictionary<long, GrowHero>();
        /// <summary>
        /// Keyed by equip instance uid; several entries can share one equip model id, which
        /// equipIds groups.
        /// </summary>
        public Dictionary<long, GrowEquip> equips = new Dictionary<long, GrowEquip>();//对装备的实例数据引用
        /// <summary>
        /// Keyed by the good's model id, so there is one entry per good type whose goodNum is the
        /// held count; finding a good by instance uid needs the linear scan in
        /// GetGrowGoodByGoodUid.
        /// </summary>
        public Dictionary<string, GrowGood> goods = new Dictionary<string, GrowGood>();//对物品的实例数据引用
        /// <summary>
        /// Keyed by skill instance uid; skillId is used only as the key inside hero and equip skill
        /// maps.
        /// </summary>
        public Dictionary<long, GrowSkill> skills = new Dictionary<long, GrowSkill>();//对技能的实例数据引用
        /// <summary>
        /// Keyed by GrowTask.key, which is only available after constructing a GrowTask from the
        /// server record.
        /// </summary>
        public Dictionary<string, GrowTask> tasks = new Dictionary<string, GrowTask>();//对任务的实例数据引用
        public Dictionary<string, GrowPlayerProp> instPlayerProps = new Dictionary<string, GrowPlayerProp>();//对属性的实例数据引用
        public Dictionary<long, GrowMail> mails = new Dictionary<long, GrowMail>();
        public Dictionary<string, GrowChapter> chapters = new Dictionary<string, GrowChapter>();
        /// <summary>
        /// Keyed by shop type; each entry is refilled from the server record through FreshData.
        /// </summary>
        public Dictionary<int, GrowShopData> shopTypeDatas = new Dictionary<int, GrowShopData>();//对商店的实例数据引用
        /// <summary>
        /// Keys are "classId|propId|objId", the same form GetGrowOnHookByParam builds.
        /// </summary>
        public Dictionary<string, GrowOnHook> instGrowOnHooks = new Dictionary<string, GrowOnHook>();
        /// <summary>
        /// Reads through growSimplePlayer on each access, so it always reflects the latest player
        /// update.
        /// </summary>
        public PBInstPlayer instPlayer => growSimplePlayer.instPlayer;

        public GrowFullPlayer() { }

        /// <summary>
        /// Loads the local player. Every collection is filled before any Fresh call because those
        /// steps read across collections: help lists need equips, goods and heroes; equip relations
        /// need heroes and equips; skill relations also need skills. Existing entries are updated
        /// in place, so a second call merges into the current data instead of clearing it.
        /// </summary>
        public void InitInstData(SCBeginGame scmsg)
        {
            this.isSelf = true;
            // growSimplePlayer is replaced on each call, while the dictionaries below keep
            // whatever they already held.
            growSimplePlayer = new GrowSimplePlayer(this, scmsg.instPlayer);
            growMenPai = new GrowMenPai(this);
            AddOrUpdateInstPlayerProps(scmsg.instPlayerProps);
            AddOrUpdateInstHeros(scmsg.instHeros);
            AddOrUpdateInstEquips(scmsg.instEquips);
            AddOrUpdateInstGoods(scmsg.instGoods);
            AddOrUpdateInstSkills(scmsg.instSkills);
            AddOrUpdateInstTasks(scmsg.instTasks);
            AddOrUpdateInstMails(scmsg.instMails);
            AddOrUpdateInstChapters(scmsg.instChapters);
            AddOrUpdateShopTypeDatas(scmsg.instPlayerShops);

            // No arguments, so the equip, good and hero groups are all rebuilt.
            FreshGoodAndEquipHelpData();
            FreshAllHeroEquipRelations();
            FreshAllHeroSKillRelations();
            // Runs last, after heroes have their equip slots and skill maps linked.
            FreshPlayerAttribtue();
        }

        /// <summary>
        /// Same load sequence as InitInstData, for another player's data; setting isSelf to false
        /// is the only difference.
        /// </summary>
        public void InitOtherInistData(SCGetOtherPlayerData scmsg)
        {
            this.isSelf = false;
            growSimplePlayer = new GrowSimplePlayer(this, scmsg.instPlayer);
            growMenPai = new GrowMenPai(this);
            AddOrUpdateInstPlayerProps(scmsg.instPlayerProps);
            AddOrUpdateInstHeros(scmsg.instHeros);
            AddOrUpdateInstEquips(scmsg.instEquips);
            AddOrUpdateInstGoods(scmsg.instGoods);
            AddOrUpdateInstSkills(scmsg.instSkills);
            AddOrUpdateInstTasks(scmsg.instTasks);
            AddOrUpdateInstMails(scmsg.instMails);
            AddOrUpdateInstChapters(scmsg.instChapters);
            AddOrUpdateShopTypeDatas(scmsg.instPlayerShops);

            FreshGoodAndEquipHelpData();
            FreshAllHeroEquipRelations();
            FreshAllHeroSKillRelations();
            FreshPlayerAttribtue();
        }

        private void FreshPlayerAttribtue()
        {
            growSimplePlayer.FreshPlayerAttribute();
        }

        /// <summary>
        /// Sets each flag when any of the add, update or delete lists for that kind is non-empty,
        /// so SyncInstData rebuilds only the affected groups. Example: a message carrying only
        /// updateInstPlayer gives updateEquip false, updateGood false, updateHero true.
        /// </summary>
        private void CheckUpdateHelpData(SCSyncInstData csmsg,out bool updateEquip,out bool updateGood,out bool updateHero)
        {
            updateEquip = false;
            if (csmsg.updateInstEquips.Count > 0)
            {
                updateEquip = true;
            }
            if (csmsg.addInstEquips.Count>0)
            {
                updateEquip = true;
            }
            if(csmsg.deleteEquips.Count>0)
            {
                updateEquip = true;
            }
            updateGood = false;
            if(csmsg.updateInstGoods.Count >0)
            {
                updateGood = true;
            }
            if(csmsg.addInstGoods.Count>0)
            {
                updateGood = true;
            }
            if(csmsg.deleteGoods.Count>0)
            {
                updateGood = true;
            }
            updateHero = false;
            if(csmsg.updateInstHeros.Count>0)
            {
                updateHero = true;
            }
            if(csmsg.addInstHeros.Count>0)
            {
                updateHero = true;
            }
            if(csmsg.deleteHeros.Count>0)
            {
                updateHero = true;
            }
            // A player update also triggers the hero rebuild because SortGrowHeros ranks by
            // instPlayer.mainHeroId and by growSimplePlayer's array membership, both of which can
            // change with the player record.
            if(csmsg.updateInstPlayer!=null)
            {
                updateHero = true;
            }
        }

        /// <summary>
        /// Applies one incremental sync: in-place updates first, then adds, then deletes, then the
        /// derived-data rebuilds. The rebuilds come last so they see the final collections.
        /// </summary>
        public void SyncInstData(SCSyncInstData scmsg)
        {
            //更新实体集合
            if (scmsg.updateInstPlayer != null)
            {
                growSimplePlayer.Update(scmsg.updateInstPlayer);
            }
            // Update entries index the dictionaries directly, so each must name an entity that is
            // already loaded; an unknown id throws KeyNotFoundException and stops the rest of the
            // sync.
            foreach (var item in scmsg.updateInstHeros)
            {
                heros[item.heroId].Update(item);
            }
            foreach (var item in scmsg.updateInstEquips)
            {
                equips[item.id].Update(item);
            }
            foreach (var item in scmsg.updateInstGoods)
            {
                goods[item.goodId].Update(item);
            }
            foreach (var item in scmsg.updateInstSkills)
            {
                skills[item.id].Update(item);
            }
            foreach (var item in scmsg.updateInstMails)
            {
                mails[item.id].Update(item);
            }
            foreach (var item in scmsg.updateInstTasks)
            {
                // A temporary GrowTask is built only to compute the dictionary key; the existing
                // task receives the update and the temporary object is dropped.
                var growTask = new GrowTask(this, item);
                tasks[growTask.key].Update(item);
            }
            foreach (var item in scmsg.updateInstPlayerProps)
            {
                instPlayerProps[item.propId].Update(item);
            }
            foreach (var item in scmsg.updateInstChapters)
            {
                chapters[item.chapterId].Update(item);
            }
            foreach (var item in scmsg.updateInstPlayerShops)
            {
                // Shops are refreshed through FreshData rather than Update; the shop type must
                // already be present.
                shopTypeDatas[item.shopType].FreshData(item);
            }

            // Adds go through the AddOrUpdate methods, so an add for an id that is already present
            // becomes an in-place update, and goods missing from the good dictionary are skipped
            // there.
            AddOrUpdateInstHeros(scmsg.addInstHeros);
            AddOrUpdateInstEquips(scmsg.addInstEquips);
            AddOrUpdateInstGoods(scmsg.addInstGoods);
            AddOrUpdateInstSkills(scmsg.addInstSkills);

            // Deletes run after adds, so an id that is both added and deleted in one message ends
            // up removed. Removing a hero does not touch its equips here;
            // FreshAllHeroEquipRelations logs and skips equips that still point at a missing hero.
            foreach (var uid in scmsg.deleteHeros)
            {
                RemoveHero(uid);
            }
            foreach (var uid in scmsg.deleteEquips)
            {
                RemoveEquip(uid);
            }
            foreach (var uid in scmsg.deleteGoods)
            {
                RemoveGood(uid);
            }
            foreach (var uid in scmsg.deleteMails)
            {
                RemoveMail(uid);
            }
            foreach (var skill in scmsg.deleteSkills)
            {
                RemoveSkill(skill);
            }

            bool updateEquip;
            bool updateGood;
            bool updateHero;
            // Decides which of the three helper groups FreshGoodAndEquipHelpData should rebuild.
            CheckUpdateHelpData(scmsg, out updateEquip, out updateGood, out updateHero);
            FreshGoodAndEquipHelpData(updateEquip,updateGood,updateHero);
            // Runs on every sync regardless of the flags, which also recomputes every hero's
            // attributes.
            FreshAllHeroEquipRelations();

            //重新建立关系
            if (scmsg.addInstSkills.Count > 0 || scmsg.updateInstSkills.Count > 0 || scmsg.deleteSkills.Count > 0)
            {
                // Rebuilt only when a skill was added, updated or deleted in this message.
                FreshAllHeroSKillRelations();
            }
        }


        /// <summary>
        /// Existing heroes are found by instHero.heroId. A new hero is added under its modelData.id
        /// in heros and under its instance uid in kv_heros, and Dictionary.Add throws if either key
        /// is already taken.
        /// </summary>
        public void AddOrUpdateInstHeros(List<PBInstHero> heros)
        {
            foreach (var instHero in heros)
            {
                if (this.heros.ContainsKey(instHero.heroId))
                {
                    this.heros[instHero.heroId].Update(instHero);
                }
                else
                {
                    var growHero = new GrowHero(this, instHero);
                    this.heros.Add(growHero.modelData.id, growHero);
                    kv_heros.Add(growHero.instHero.id, growHero);
                }
            }
        }

        /// <summary>
        /// Matches and keys by equip instance uid, so two records with the same uid in one list add
        /// once and then update.
        /// </summary>
        public void AddOrUpdateInstEquips(List<PBInstEquip> equips)
        {
            foreach (var instEquip in equips)
            {
                if (this.equips.ContainsKey(instEquip.id))
                {
                    this.equips[instEquip.id].Update(instEquip);
                }
                else
                {
                    var growEquip = new GrowEquip(this, instEquip);
                    this.equips.Add(growEquip.instEquip.id, growEquip);
                }
            }
        }

        /// <summary>
        /// Goods whose id is missing from the good dictionary are logged and skipped, so they never
        /// appear in goods or in the help lists.
        /// </summary>
        public void AddOrUpdateInstGoods(List<PBInstGood> goods)
        {
            foreach (var instGood in goods)
            {
                if (DictDataManager.Instance.dictGood.GetModel(instGood.goodId) == null)
                {
                    Debug.LogError("good id is not in dictdata:" + instGood.goodId);
                    continue;
                }
                if (this.goods.ContainsKey(instGood.goodId))
                {
                    this.goods[instGood.goodId].Update(instGood);
                }
                else
                {
                    var growGood = new GrowGood(this, instGood);
                    this.goods.Add(growGood.modelData.id, growGood);
                }
            }
        }

        /// <summary>
        /// Matches and keys by skill instance uid; existing skills are updated in place.
        /// </summary>
        public void AddOrUpdateInstSkills(List<PBInstSkill> instSkills)
        {
            foreach (var instSkill in instSkills)
            {
                if (skills.ContainsKey(instSkill.id))
                {
                    skills[instSkill.id].Update(instSkill);
                }
                else
                {
                    var growSkill = new GrowSkill(this, instSkill);
                    skills.Add(growSkill.instSkill.id, growSkill);
                }
            }
        }

        /// <summary>
        /// Tasks whose group is missing from the reward-task dictionary are logged and skipped. The
        /// GrowTask is built before the lookup because its key is needed; on the update path that
        /// object is dropped.
        /// </summary>
        public void AddOrUpdateInstTasks(List<PBInstTask> instTasks)
        {
            foreach (var instTask in instTasks)
            {
                if (!DictDataManager.Instance.dictRewardTask.TaskDict.ContainsKey(instTask.taskGroup))
                {
                    Debug.LogError("不包含任务Group:" + instTask.taskGroup);
                    continue;
                }
                var growTask = new GrowTask(this, instTask);
                if (tasks.ContainsKey(growTask.key))
                {
                    tasks[growTask.key].Update(instTask);
                }
                else
                {
                    tasks.Add(growTask.key, growTask);
                }
            }
        }


        /// <summary>
        /// Keyed by propId, which is the name that GetLongPropValByPropEnum and the related lookups
        /// take.
        /// </summary>
        public void AddOrUpdateInstPlayerProps(List<PBInstPlayerProp> instPlayerProps)
        {
            foreach (var instPlayerProp in instPlayerProps)
            {
                if (this.instPlayerProps.ContainsKey(instPlayerProp.propId))
                {
                    this.instPlayerProps[instPlayerProp.propId].Update(instPlayerProp);
                }
                else
                {
                    var growPlayerProp = new GrowPlayerProp(this, instPlayerProp);
                    this.instPlayerProps.Add(growPlayerProp.instPlayerProp.propId, growPlayerProp);
                }
            }
        }

        /// <summary>
        /// Matches and keys by mail instance uid.
        /// </summary>
        public void AddOrUpdateInstMails(List<PBInstMail> instMails)
        {
            foreach (var item in instMails)
            {
                if (mails.ContainsKey(item.id))
                {
                    mails[item.id].Update(item);
                }
                else
                {
                    var grpwMail = new GrowMail(this, item);
                    mails.Add(grpwMail.instMail.id, grpwMail);
                }
            }
        }

        /// <summary>
        /// Matches and keys by chapterId.
        /// </summary>
        public void AddOrUpdateInstChapters(List<PBInstChapter> instChapters)
        {
            foreach (var item in instChapters)
            {
                if (chapters.ContainsKey(item.chapterId))
                {
                    chapters[item.chapterId].Update(item);
                }
                else
                {
                    var growChapera = new GrowChapter(this, item);
                    chapters.Add(growChapera.instChapter.chapterId, growChapera);
                }
            }
        }

        /// <summary>
        /// A new shop entry is created with only its type and then filled by the same FreshData
        /// call that refreshes existing shops, so both paths end with identical data.
        /// </summary>
        public void AddOrUpdateShopTypeDatas(List<PBInstPlayerShop> instPlayerShops)
        {
            foreach (var item in instPlayerShops)
            {
                if (shopTypeDatas.ContainsKey(item.shopType))
                {
                    shopTypeDatas[item.shopType].FreshData(item);
                }
                else
                {
                    GrowShopData growShopData = new GrowShopData(this, item.shopType);
                    shopTypeDatas[item.shopType] = growShopData;
                    shopTypeDatas[item.shopType].FreshData(item);
                }
            }
        }
        /// <summary>
        /// Looks up the hero by instance uid and removes it from both maps; an unknown uid does
        /// nothing.
        /// </summary>
        public void RemoveHero(long heroUid)
        {
            var hero = GetGrowHeroByHeroUId(heroUid);
            if (hero != null)
            {
                heros.Remove(hero.instHero.heroId);
                kv_heros.Remove(heroUid);
            }
        }
        /// <summary>
        /// Removes only the dictionary entry; hero slots and the help lists keep the equip until
        /// FreshAllHeroEquipRelations and FreshGoodAndEquipHelpData run. A missing uid does
        /// nothing.
        /// </summary>
        public void RemoveEquip(long equipUid)
        {
            equips.Remove(equipUid);
        }

        /// <summary>
        /// Goods are keyed by model id, so the instance uid is first resolved by a linear scan and
        /// the entry is then removed under its good id.
        /// </summary>
        public void RemoveGood(long goodUid)
        {
            var good = GetGrowGoodByGoodUid(goodUid);
            if (good != null)
            {
                goods.Remove(good.instGood.goodId);
            }
        }
        /// <summary>
        /// Removes by mail uid; a missing uid does nothing.
        /// </summary>
        public void RemoveMail(long mailUid)
        {
            mails.Remove(mailUid);
        }

        /// <summary>
        /// Removes only the skill entry; hero and equip skillGSs keep it until
        /// FreshAllHeroSKillRelations rebuilds them.
        /// </summary>
        public void RemoveSkill(long skillUid)
        {
            skills.Remove(skillUid);
        }

        /// <summary>
        /// Returns the other copies of the source's equip model that are unequipped (heroUid not
        /// above 0), at star level 0 or 1, and have no baoshi inserted. It reads equipIds, so the
        /// result matches the last equip rebuild. Example: for a source with two siblings, one worn
        /// by hero uid 5 and one free at starLev 0, only the free one is returned. It never returns
        /// null.
        /// </summary>
        public List<GrowEquip> GetOtherNotUsedGrowEquips(GrowEquip sourceEquip)
        {
            List<GrowEquip> selectList;
            equipIds.TryGetValue(sourceEquip.instEquip.equipId, out selectList);
            List<GrowEquip> showList = new List<GrowEquip>();
            if (selectList != null)
            {
                foreach (var item in selectList)
                {
                    if (item.instEquip.heroUid > 0)
                    {
                        continue;
                    }
                    if (item.instEquip.id == sourceEquip.instEquip.id)
                    {
                        continue;
                    }
                    if (item.instEquip.starLev > 1)
                    {
                        continue;
                    }
                    if (item.HasInsertBaoshi())
                    {
                        continue;
                    }
                    showList.Add(item);
                }
            }

            return showList;
        }

        /// <summary>
        /// Returns null, not an empty list, when no equip of that model id is held.
        /// </summary>
        public List<GrowEquip> GetGrowEquips(string equipId)
        {
            List<GrowEquip> res;
            equipIds.TryGetValue(equipId, out res);
            return res;
        }

        /// <summary>
        /// Each of these lookups returns null when the key is absent.
        /// </summary>
        public GrowEquip GetGrowEquipByUid(long id)
        {
            GrowEquip res;
            equips.TryGetValue(id, out res);
            return res;
        }
        public GrowHero GetGrowHero(string id)
        {
            GrowHero res;
            heros.TryGetValue(id, out res);
            return res;
        }

        public GrowGood GetGrowGood(string id)
        {
            GrowGood res;
            goods.TryGetValue(id, out res);
            return res;
        }

        public GrowTask GetGrowTask(string key)
        {
            GrowTask res;
            tasks.TryGetValue(key, out res);
            return res;
        }

        public GrowChapter GetGrowChapter(string id)
        {
            GrowChapter res;
            chapters.TryGetValue(id, out res);
            return res;
        }

        /// <summary>
        /// Resolves by instance uid through kv_heros, unlike GetGrowHero, which takes the string
        /// hero id.
        /// </summary>
        public GrowHero GetGrowHeroByHeroUId(long heroUid)
        {
            GrowHero res;
            kv_heros.TryGetValue(heroUid, out res);
            return res;
        }
        /// <summary>
        /// Linear over all goods because goods is keyed by model id, not instance uid; returns null
        /// when no good has that uid.
        /// </summary>
        public GrowGood GetGrowGoodByGoodUid(long goodUid)
        {
            foreach (var kv in goods)
            {
                if (kv.Value.instGood.id == goodUid)
                {
                    return kv.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据奖励属性信息取当前拥有数量
        /// </summary>
        /// <param name="classId"></param>
        /// <param name="propId"></param>
        /// <param name="objId"></param>
        public long GetGrowNum(string classId, string propId, string objId)
        {
            // "player" returns the prop's totalCount; "hero" returns 1 if held and otherwise 0;
            // "equip" returns how many instances of that model id equipIds lists; "good" returns
            // goodNum. Any other classId returns 0. Example: ("equip", _, id) with three copies
            // held gives 3.
            if (classId == "player")
            {
                return GetLongPropValByPropEnum(propId);
            }
            else if (classId == "hero")
            {
                var hero = GetGrowHero(objId);
                if (hero != null)
                {
                    return 1;
                }
                return 0;
            }
            else if (classId == "equip")
            {
                var equips = GetGrowEquips(objId);
                if (equips != null)
                {
                    return equips.Count;
                }
                return 0;
            }
            else if (classId == "good")
            {
                var good = GetGrowGood(objId);
                if (good != null)
                {
                    return good.instGood.goodNum;
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// 根据玩家此时有多钱
        /// </summary>
        /// <param name="propEnum"></param>
        /// <returns></returns>
        public long GetLongPropValByPropEnum(String propEnum)
        {
            // Returns the prop's totalCount, or 0 when the player has no such prop.
            GrowPlayerProp value = null;
            if (instPlayerProps.TryGetValue(propEnum, out value))
            {
                return value.instPlayerProp.totalCount;
            }

            return 0;
        }

        public string GetStringPropValByPropEnum(string propEnum)
        {
            // Returns the raw propVal string, or string.Empty when the prop is absent.
            GrowPlayerProp value = null;
            if (instPlayerProps.TryGetValue(propEnum, out value))
            {
                return value.instPlayerProp.propVal;
            }

            return string.Empty;
        }

        public GrowPlayerProp GetGrowPropByPropEnum(string propEnum)
        {
            // Returns the whole wrapper, or null when the prop is absent.
            GrowPlayerProp value = null;
            if (instPlayerProps.TryGetValue(propEnum, out value))
            {
                return value;
            }

            return null;
        }


        public GrowOnHook GetGrowOnHookByParam(string classId, string propId, string objId)
        {
            // Example: ("good", "p", "o") looks up the key "good|p|o".
            string uid = classId + "|" + propId + "|" + objId;
            GrowOnHook res = null;
            if (instGrowOnHooks.TryGetValue(uid, out res))
            {
                return res;
            }
            return null;
        }
        public int GetEquipCount()
        {
            // Counts every equip instance, magic and normal alike.
            return equips.Count;
        }

        #region 创建额外的帮助数据
        /// <summary>
        /// The fields in this region are derived data rebuilt from scratch by
        /// FreshGoodAndEquipHelpData; between a collection change and the next rebuild they are
        /// stale.
        /// </summary>
        public List<GrowEquip> normalEquipList = new List<GrowEquip>();
        public List<GrowEquip> magicList = new List<GrowEquip>();
        /// <summary>
        /// Keyed by equip type name; each list holds that type's equips, sorted.
        /// </summary>
        public Dictionary<string, List<GrowEquip>> classTypeEquips = new Dictionary<string, List<GrowEquip>>();
        /// <summary>
        /// Keyed by equip model id; each list holds every held instance of that model.
        /// </summary>
        public Dictionary<string, List<GrowEquip>> equipIds = new Dictionary<string, List<GrowEquip>>();
        public List<GrowHero> sortedHeros = new List<GrowHero>();
        public List<GrowHero> sortedGirls = new List<GrowHero>();
        public List<GrowGood> normalGoodList = new List<GrowGood>();
        public List<GrowGood> suipianList = new List<GrowGood>();
        public List<GrowGood> heroSuiPianList = new List<GrowGood>();
        public List<GrowGood> girlSuiPianList = new List<GrowGood>();
        public List<GrowGood> equipSuiPianList = new List<GrowGood>();
        public List<GrowGood> daojuList = new List<GrowGood>();
        #endregion
        /// <summary>
        /// Each flag clears and rebuilds its own group independently, so passing false leaves that
        /// group exactly as it was.
        /// </summary>
        public void FreshGoodAndEquipHelpData(bool updateEquip = true, bool updateGood = true, bool updateHero = true)
        {
            if (updateEquip)
            {
                magicList.Clear();
                normalEquipList.Clear();
                classTypeEquips.Clear();
                equipIds.Clear();
                // Pre-creates one list for each of the first ten DictEquipEquipTypeEnum names, so
                // types with no equips still have an empty list. An equip whose equip_type matches
                // none of these names makes the indexer below throw KeyNotFoundException.
                int max = 10;
                for (int i = 0; i < max; i++)
                {
                    classTypeEquips.Add(((DictEquipEquipTypeEnum)i).ToString(), new List<GrowEquip>());
                }
                foreach (var kv in this.equips)
                {
                    //突破处理
                    if (kv.Value.IsMagicKey)
                    {
                        this.magicList.Add(kv.Value);
                    }
                    else
                    {
                        this.normalEquipList.Add(kv.Value);
                    }
                    if (!this.equipIds.ContainsKey(kv.Value.instEquip.equipId))
                    {
                        this.equipIds[kv.Value.instEquip.equipId] = new List<GrowEquip>();
                    }
                    this.equipIds[kv.Value.instEquip.equipId].Add(kv.Value);
                    this.classTypeEquips[kv.Value.modelData.equip_type].Add(kv.Value);
                }

                SortEquips(normalEquipList);
                SortEquips(magicList);
                
                foreach (var kv in this.classTypeEquips)
                {
                    SortEquips(kv.Value);
                }
            }


            if (updateGood)
            {
                this.suipianList.Clear();
                this.heroSuiPianList.Clear();
                this.girlSuiPianList.Clear();
                this.equipSuiPianList.Clear();
                this.daojuList.Clear();
                this.normalGoodList.Clear();
                foreach (var kv in this.goods)
                {
                    // Goods with a count of zero or less stay in goods but are left out of every
                    // list.
                    if (kv.Value.instGood.goodNum<=0)
                    {
                        continue;
                    }
                    // A suipian good always goes into suipianList and, depending on good_type,
                    // into at most one of the hero, girl or equip lists; other suipian types
                    // appear only in suipianList.
                    if (kv.Value.IsSuipian)
                    {
                        this.suipianList.Add(kv.Value);
                        if (kv.Value.modelData.good_type == "suipian")
                        {
                            heroSuiPianList.Add(kv.Value);
                        }
                        else if (kv.Value.modelData.good_type == "girl_suipian")
                        {
                            girlSuiPianList.Add(kv.Value);
                        }
                        else if (kv.Value.modelData.good_type == "equip_suipian")
                        {
                            equipSuiPianList.Add(kv.Value);
                        }
                    }
                    else if (kv.Value.IsDaoju)
                    {
                        daojuList.Add(kv.Value);
                    }
                    else
                    {
                        this.normalGoodList.Add(kv.Value);
                    }
                }
                SortGoods(suipianList);
                SortGoods(heroSuiPianList);
                SortGoods(girlSuiPianList);
                SortGoods(equipSuiPianList);
                SortGoods(daojuList);
                SortGoods(normalGoodList);
            }

            if (updateHero)
            {
                this.sortedHeros.Clear();
                this.sortedGirls.Clear();
                foreach (var kv in this.heros)
                {
                    // A hero that is neither a hero nor a girl is logged and appears in neither
                    // list.
                    if (kv.Value.IsHero)
                    {
                        this.sortedHeros.Add(kv.Value);
                    }
                    else if (kv.Value.IsGirl)
                    {
                        this.sortedGirls.Add(kv.Value);
                    }
                    else
                    {
                        Debug.LogError("hero class error+" + kv.Key);
                    }
                }
                // Sorting reads the player record and array state, so it needs growSimplePlayer to
                // be current.
                SortGrowHeros(sortedHeros);
                SortGrowHeros(sortedGirls);
            }

        }

        /// <summary>
        /// First pass: each equip with a heroUid above 0 is put into its hero's normal or magic
        /// slot array at equipPos. That pass only assigns, so the second pass clears any slot whose
        /// equip is gone from equips or now names a different hero; then every hero's attributes
        /// are recomputed.
        /// </summary>
        public void FreshAllHeroEquipRelations()
        {
            foreach (var kv in equips)
            {
                if (kv.Value.instEquip.heroUid <= 0)
                {
                    continue;
                }
                //heroUid还在且匹配情况
                var findHero = GetGrowHeroByHeroUId(kv.Value.instEquip.heroUid);
                // The equip still names a hero uid that kv_heros no longer holds; it is logged and
                // left unassigned.
                if (findHero == null)
                {
                    Debug.LogError("heroUid had destroy for equip:" + kv.Key);
                    continue;
                }
                //匹配情况OK将装备关联匹配给英雄
                if (kv.Value.instEquip.magic == 0)
                {
                    // magic equal to 0 selects the normal slot array, any other value the magic
                    // one; equipPos is used directly as the array index, so it must be within the
                    // array length.
                    findHero.equipGEs[kv.Value.instEquip.equipPos] = kv.Value;
                }
                else
                {
                    findHero.magicGEs[kv.Value.instEquip.equipPos] = kv.Value;
                }

            }
            //装备匹配关系
            //更新下装备
            foreach (var kv in heros)
            {
                for (int i = 0; i < kv.Value.equipGEs.Length; i++)
                {
                    if (kv.Value.equipGEs[i] == null)
                    {
                        continue;
                    }
                    //检查装备编号是否存用
                    GrowEquip equip = null;
                    equips.TryGetValue(kv.Value.equipGEs[i].instEquip.id, out equip);
                    if (equip == null)
                    {
                        Debug.LogError("equipUid had destroy:" + kv.Value.equipGEs[i].instEquip.id);
                        kv.Value.equipGEs[i] = null;
                        continue;
                    }
                    //检查装备所指向的英雄是不是当前的英雄
                    if (equip.instEquip.heroUid != kv.Value.instHero.id)
                    {
                        kv.Value.equipGEs[i] = null;
                        continue;
                    }
                }

                for (int i = 0; i < kv.Value.magicGEs.Length; i++)
                {
                    if (kv.Value.magicGEs[i] == null)
                    {
                        continue;
                    }
                    //检查装备编号是否存用
                    GrowEquip equip = null;
                    equips.TryGetValue(kv.Value.magicGEs[i].instEquip.id, out equip);
                    if (equip == null)
                    {
                        Debug.LogError("equipUid had destroy:" + kv.Value.magicGEs[i].instEquip.id);
                        kv.Value.magicGEs[i] = null;
                        continue;
                    }
                    //检查装备所指向的英雄是不是当前的英雄
                    if (equip.instEquip.heroUid != kv.Value.instHero.id)
                    {
                        kv.Value.magicGEs[i] = null;
                        continue;
                    }
                }
            }

            //属性匹配
            foreach (var kv in this.heros)
            {
                // Attributes are recomputed after both passes so they use the settled slots.
                kv.Value.FreshAttribute();
            }
        }

        /// <summary>
        /// Clears every hero's and equip's skill map, then rebuilds them from skills. A skill with
        /// heroUid above 0 goes to that hero even if equipUid is also set. Entries are keyed by
        /// skillId, so a later skill with the same skillId overwrites an earlier one, and skills
        /// whose owner is missing are dropped without a log.
        /// </summary>
        public void FreshAllHeroSKillRelations()
        {
            foreach (var kv in heros)
            {
                kv.Value.skillGSs.Clear();
            }
            foreach (var kv in equips)
            {
                kv.Value.skillGSs.Clear();
            }
            foreach (var kv in skills)
            {
                if (kv.Value.instSkill.heroUid > 0)
                {
                    var findHero = GetGrowHeroByHeroUId(kv.Value.instSkill.heroUid);
                    if (findHero != null)
                    {
                        findHero.skillGSs[kv.Value.instSkill.skillId] = kv.Value;
                    }
                }
                else if (kv.Value.instSkill.equipUid > 0)
                {
                    var findEquip = GetGrowEquipByUid(kv.Value.instSkill.equipUid);
                    if (findEquip != null)
                    {
                        findEquip.skillGSs[kv.Value.instSkill.skillId] = kv.Value;
                    }
                    // Logs the skill name for every equip-bound skill, whether or not the equip
                    // was found.
                    Debug.LogError("load equip skill:" + kv.Value.modelData.name);
                }
            }
        }

        /// <summary>
        /// True only if the ability's hero is held and has reached the required star level.
        /// Example: hero_star 3 with starLev 3 gives true; with starLev 2, or no such hero, it
        /// gives false.
        /// </summary>
        public bool IsHeroStarAbilityActive(DictHeroStarAbility.Model model)
        {
            GrowHero gHero = GetGrowHero(model.hero_id);
            if (gHero == null)
            {
                return false;
            }
            return gHero.instHero.starLev >= model.hero_star;
        }
        /// <summary>
        /// Sorts in place by quality, model star, star level, level and model id, all descending,
        /// then by instance uid ascending. Instance uids are unique keys in equips, so the order is
        /// fully determined.
        /// </summary>
        public void SortEquips(List<GrowEquip> growEquips)
        {
            growEquips.Sort((x, y) =>
            {
                //首先按照品质排序
                if (x.modelData.qulity != y.modelData.qulity)
                {
                    return -x.modelData.qulity.CompareTo(y.modelData.qulity);
                }

                //按照星级排序
                if (x.modelData.star != y.modelData.star)
                {
                    return -x.modelData.star.CompareTo(y.modelData.star);
                }

                //按照星阶排序
                if (x.instEquip.starLev != y.instEquip.starLev)
                {
                    return -x.instEquip.starLev.CompareTo(y.instEquip.starLev);
                }

                //按照等级排序
                if (x.instEquip.level != y.instEquip.level)
                {
                    return -x.instEquip.level.CompareTo(y.instEquip.level);
                }

                //默认按照装备编号排序
                if (x.modelData.id != y.modelData.id)
                {
                    return -x.modelData.id.CompareTo(y.modelData.id);
                }

                return x.instEquip.id.CompareTo(y.instEquip.id);
            });
        }

        /// <summary>
        /// Sorts in place by good_type ascending, then by quality, count, model id and instance id,
        /// all descending. Model ids are unique within goods, so ties cannot reach the last key.
        /// </summary>
        public void SortGoods(List<GrowGood> growGoods)
        {
            growGoods.Sort((x, y) =>
            {

                //按照大类排序
                if (x.modelData.good_type != y.modelData.good_type)
                {
                    return x.modelData.good_type.CompareTo(y.modelData.good_type);
                }

                //首先按照品质排序
                if (x.modelData.qulity != y.modelData.qulity)
                {
                    return -x.modelData.qulity.CompareTo(y.modelData.qulity);
                }

                //按照拥有数量排序
                if (x.instGood.goodNum != y.instGood.goodNum)
                {
                    return -x.instGood.goodNum.CompareTo(y.instGood.goodNum);
                }

                //按照唯一物品编号排序
                if (x.modelData.id != y.modelData.id)
                {
                    return -x.modelData.id.CompareTo(y.modelData.id);
                }
                //默认按照实例编号排序
                return -x.instGood.id.CompareTo(y.instGood.id);
            });
        }

        /// <summary>
        /// Puts the main hero first, then heroes in the array, then sorts by quality, level, star
        /// level and attack, all descending. Negating the bool comparison puts true first: if x is
        /// main and y is not, true.CompareTo(false) is 1, negated to -1, so x sorts ahead.
        /// </summary>
        public void SortGrowHeros(List<GrowHero> growHeros)
        {
            growHeros.Sort((ghx, ghy) =>
            {

                //按照主角，上阵，品质，等级排序
                var xmain = ghx.instHero.heroId == this.instPlayer.mainHeroId;
                var ymain = ghy.instHero.heroId == this.instPlayer.mainHeroId;
                var xarray = this.growSimplePlayer.IsHeroExistArray(ghx.modelData.id);
                var yarray = this.growSimplePlayer.IsHeroExistArray(ghy.modelData.id);

                if (xmain != ymain)
                {
                    return -xmain.CompareTo(ymain);
                }

                if (xarray != yarray)
                {
                    return -xarray.CompareTo(yarray);
                }

                //首先按照品质排序
                if (ghx.modelData.qulity != ghy.modelData.qulity)
                {
                    return -ghx.modelData.qulity.CompareTo(ghy.modelData.qulity);
                }

                //按照等级排序
                if (ghx.instHero.level != ghy.instHero.level)
                {
                    return -ghx.instHero.level.CompareTo(ghy.instHero.level);
                }

                //按照星阶排序
                if (ghx.instHero.starLev != ghy.instHero.starLev)
                {
                    return -ghx.instHero.starLev.CompareTo(ghy.instHero.starLev);
                }

                return -ghx.attack.CompareTo(ghy.attack);
            });
        }

        /// <summary>
        /// True only if every listed reward's required obj_num is met by GetGrowNum; an empty list
        /// is true. Example: a reward needing 5 of a good when 3 are held makes it false. Each
        /// reward id must resolve in the reward dictionary.
        /// </summary>
        public bool CheckCondition(List<string> rewards)
        {
            foreach (var rewardArg in rewards)
            {
                var reward = DictDataManager.Instance.dictReward.GetModel(rewardArg);
                long nowNum = GetGrowNum(reward.class_id, reward.prop_id, reward.obj_id);
                if (nowNum < reward.obj_num)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// These properties forward to growSimplePlayer and throw NullReferenceException before an
        /// Init method has run.
        /// </summary>
        public GrowHero mainHero
        {
            get
            {
                return growSimplePlayer.mainHero;
            }
        }

        /// <summary>
        /// 主角UID
        /// </summary>
        public string mainHeroId
        {
            get
            {
                return growSimplePlayer.instPlayer.mainHeroId;
            }
        }

        public DictPlayerXiuweiLev.Model jingjieLevModel
        {
            get
            {
                return growSimplePlayer.jingjieLevModel;
            }
        }

        public DictPlayerYueliLevel.Model yueliLevModel
        {
            get
            {
                return growSimplePlayer.yueliLevModel;
            }
        }

        public DictPlayerLevel.Model levelModel
        {
            get
            {
                return growSimplePlayer.levelModel;
            }
        }

        public int playerLev
        {
            get
            {
                return growSimplePlayer.playerLev;
            }
        }
        public long xiuzhenDays
        {
            get
            {
                return growSimplePlayer.xiuzhenDays;
            }
        }
        public List<string> canwuIds
        {
            get
            {
                return growSimplePlayer.canwuIds;
            }
        }
        public long coin
        {
            get
            {
                return growSimplePlayer.coin;
            }
        }
        public long ruby
        {
            get
            {
                return growSimplePlayer.ruby;
            }
        }
        public long skill_point
        {
            get
            {
                return growSimplePlayer.skill_point;
            }
        }
        public long equip_val
        {
            get
            {
                return growSimplePlayer.equip_val;
            }
        }

        public int exp
        {
            get
            {
                return growSimplePlayer.exp;
            }
        }

        public long hero_val
        {
            get
            {
                return growSimplePlayer.hero_val;
            }
        }

        public long girl_val
        {
            get
            {
                return growSimplePlayer.girl_val;
            }
        }
        public long xiuwei_val
        {
            get
            {
                return growSimplePlayer.xiuwei_val;
            }
        }
        public long yueli_val
        {
            get
            {
                return growSimplePlayer.yueli_val;
            }
        }

        public long wencai_val
        {
            get
            {
                return growSimplePlayer.wencai_val;
            }
        }



        /// <summary>
        /// Looks up the chapter model by the string form of the player's current chapterId,
        /// evaluated on each access.
        /// </summary>
        public DictChapterChapter.Model GetCurrentChapterModel => DictDataManager.Instance.dictChapterChapter.GetModel(instPlayer.chapterId.ToString());
        /// <summary>
        /// 取本章所有章节
        /// </summary>
        public List<DictChapterCopy.Model> CurrentChapterCopyModels => DictDataManager.Instance.dictChapterCopy.GetModels(instPlayer.chapterId.ToString());

        /// <summary>
        /// Counts sortedHeros, so it reflects the last hero rebuild rather than heros, which also
        /// holds girls.
        /// </summary>
        public int heroCount
        {
            get
            {

                var res = 0;
                foreach(var item in this.sortedHeros)
                {
                    res++;
                }
                return res;
            }
        }

        /// <summary>
        /// Counts sortedGirls, so like heroCount it follows the last hero rebuild.
        /// </summary>
        public int girlCount
        {
            get
            {
                var res = 0;
                foreach (var item in this.sortedGirls)
                {
                    res++;
                }
                return res;
            }
        }

        /// <summary>
        /// True if any good of the "zhujiao_yaoshui" dictionary type is held with a positive count;
        /// the flower and yaoshui properties below apply the same check to their own types.
        /// </summary>
        public bool hasPlayerGoodExpItem
        {
            get
            {
                var list = DictDataManager.Instance.dictGood.GetGoodsByType("zhujiao_yaoshui");
                
                return HasGoodItem(list);
            }
        }

        public bool hasGirlGoodExpItem 
        {
            get
            {
                var list = DictDataManager.Instance.dictGood.GetGoodsByType("flower");
                return HasGoodItem(list);
            }
        }

        public bool hasHeroGoodExpItem
        {
            get
            {
                var list = DictDataManager.Instance.dictGood.GetGoodsByType("yaoshui");
                return HasGoodItem(list);
            }
        }

        /// <summary>
        /// Returns true at the first listed good held with goodNum above 0; an empty list or goods
        /// that are absent or at zero give false.
        /// </summary>
        private bool HasGoodItem(List<DictGood.Model> goodList)
        {
            foreach (var item in goodList)
            {
                var temp = GetGrowGood(item.id);
                if (temp != null && temp.instGood.goodNum > 0)
                {
                    return true;
                }
            }

            return false;
        }

    }
}
