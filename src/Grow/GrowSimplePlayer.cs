/*
 * Wraps one player's server record (PBInstPlayer) together with its owning GrowFullPlayer and
 * exposes values derived from it. These include level models looked up in DictDataManager, prop
 * values forwarded to fullPlayer, and lists and dictionaries parsed from '#'-separated prop
 * strings. The parsed collections are cached and rebuilt only when the matching GrowPlayerProp in
 * fullPlayer.instPlayerProps has isDirty set, which the getter then clears. The hero line-up lives
 * as an '&'-joined string in instPlayer.heroArray; each line-up method reads it into a six-slot
 * list, edits it and writes it back through SetPlayerHeroArrays.
 */
using Com.Communication;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Grow {
    public class GrowSimplePlayer {
        public GrowFullPlayer fullPlayer { get; private set; }
        public PBInstPlayer instPlayer;
        public GrowSimplePlayer(GrowFullPlayer parentPlayer, PBInstPlayer initInstPlayer) {
            this.fullPlayer = parentPlayer;
            this.instPlayer = initInstPlayer;
        }

        /// <summary>
        /// Replaces the whole record; getters that read instPlayer see the new data on their next
        /// access, while the cached collections below follow instPlayerProps instead.
        /// </summary>
        public void Update(PBInstPlayer updateInstPlayer) {
            int oldJingjieLev = instPlayer.jingjieLev;
            int oldYueliLev = instPlayer.yueliLev;
            instPlayer = updateInstPlayer;
        }

        #region 角色基本属性
        public GrowHero mainHero {
            get {
                GrowHero returnHero = null;
                // TryGetValue leaves returnHero null when mainHeroId is not a key in
                // fullPlayer.heros, so callers get null rather than an exception.
                this.fullPlayer.heros.TryGetValue(instPlayer.mainHeroId, out returnHero);
                return returnHero;
            }
        }

        /// <summary>
        /// These level-model getters look the model up again on every access, so they always follow
        /// the current instPlayer with no cache.
        /// </summary>
        public DictPlayerXiuweiLev.Model jingjieLevModel {
            get {
                return DictDataManager.Instance.dictPlayerXiuweiLev.GetModel(instPlayer.jingjieLev);
            }
        }

        public DictPlayerYueliLevel.Model yueliLevModel {
            get {
                return DictDataManager.Instance.dictPlayerYueliLevel.GetModel(instPlayer.yueliLev);
            }
        }

        public DictPlayerLevel.Model levelModel {
            get {
                return DictDataManager.Instance.dictPlayerLevel.GetModel(playerLev);
            }
        }

        public int playerLev {
            get {
                return instPlayer.level;
            }
        }

        private List<string> _canwuIds;
        /// <summary>
        /// Parsed lazily from the propVal of the dongfu_had_canwu_ids prop; for example 'a#b##c'
        /// gives [a, b, c] because empty entries are dropped. The list is rebuilt only while
        /// isDirty is set, and the same instance is returned until the prop is marked dirty again,
        /// so a caller's edits stay in the cache. If the prop has never been dirty, null is
        /// returned.
        /// </summary>
        public List<string> canwuIds {
            get {
                GrowPlayerProp canwuProp = fullPlayer.instPlayerProps["dongfu_had_canwu_ids"];
                if(canwuProp.isDirty) {
                    canwuProp.isDirty = false;
                    _canwuIds = new List<string>();
                    var tmpStrs = CommonUtil.GetSplitString(canwuProp.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                    _canwuIds.AddRange(tmpStrs);
                }
                return _canwuIds;
            }
        }

        /// <summary>
        /// Adds the floored, scaled time elapsed since the player's createTime to the totalCount of
        /// the dongfu_player_rumeng_year prop times 365.
        /// </summary>
        public long xiuzhenDays {
            get {
                // createTime is a Java-style timestamp, converted by ServerTimerTool before it is
                // subtracted from the current server time.
                DateTime startTime = ServerTimerTool.Java2CSTime(fullPlayer.instPlayer.createTime);
                TimeSpan dayInterval = ServerTimerTool.CurrentTime - startTime;
                int playerCurrentYear = Mathf.FloorToInt((float)dayInterval.TotalDays * 8082f);
                return (playerCurrentYear + fullPlayer.instPlayerProps["dongfu_player_rumeng_year"].instPlayerProp.totalCount * 365L);
            }
        }
        #endregion

        //充值记录
        private List<string> _recharged_item_list;
        /// <summary>
        /// Uses the same dirty-flag cache as canwuIds, over the recharged_item_list prop.
        /// </summary>
        public List<string> recharged_item_list {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["recharged_item_list"];
                if(prop.isDirty) {
                    prop.isDirty = false;
                    _recharged_item_list = new List<string>();
                    var tmpStrs = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                    _recharged_item_list.AddRange(tmpStrs);
                }
                return _recharged_item_list;
            }
        }

        //已激活的称号列表，value = 称号ID list
        private List<string> _active_chenghao_list;
        /// <summary>
        /// Uses the same dirty-flag cache as canwuIds, over the active_chenghao_list prop;
        /// FreshPlayerChenghaoAttribute reads it.
        /// </summary>
        public List<string> active_chenghao_list {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["active_chenghao_list"];
                if(prop.isDirty) {
                    prop.isDirty = false;
                    _active_chenghao_list = new List<string>();
                    var tmpStrs = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                    _active_chenghao_list.AddRange(tmpStrs);
                }
                return _active_chenghao_list;
            }
        }

        //已占领的讨伐boss字典，key=boss id, value=次数
        private Dictionary<string, int> _daily_battle_boss_dict;
        /// <summary>
        /// Unlike the other caches, this one parses dayliVal, not propVal. Each '#' entry is
        /// 'id:count', so 'b1:2#b2:1' gives {b1: 2, b2: 1}. A repeated id keeps the last count, and
        /// an entry with no ':' or a non-integer count throws while parsing.
        /// </summary>
        public Dictionary<string, int> daily_battle_boss_dict {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["world_boss_battle_list"];
                if(prop.isDirty) {
                    prop.isDirty = false;
                    _daily_battle_boss_dict = new Dictionary<string, int>();
                    var tmpStrs = CommonUtil.GetSplitString(prop.instPlayerProp.dayliVal, '#', StringSplitOptions.RemoveEmptyEntries);
                    for(int i = 0; i < tmpStrs.Length; i++) {
                        var tmpBoss = CommonUtil.GetSplitString(tmpStrs[i], ':', StringSplitOptions.None);
                        _daily_battle_boss_dict[tmpBoss[0]] = int.Parse(tmpBoss[1]);
                    }
                }
                return _daily_battle_boss_dict;
            }
        }

        /// <summary>
        /// Read straight from dayliCount on every access, with no cache; StartWorldBossBattle adds
        /// it to the chapter's battle limit.
        /// </summary>
        public long world_boss_buy_count {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["world_boss_buy_count"];
                return prop.instPlayerProp.dayliCount;
            }
        }

        //已占领的天极boss字典，key=boss id, value=伤害
        private Dictionary<string, double> _tianji_battle_boss_dict;
        public Dictionary<string, double> tianji_battle_boss_dict {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["tianji_boss_battle_list"];
                if(prop.isDirty) {
                    prop.isDirty = false;
                    _tianji_battle_boss_dict = new Dictionary<string, double>();
                    var tmpStrs = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                    for(int i = 0; i < tmpStrs.Length; i++) {
                        var tmpBoss = CommonUtil.GetSplitString(tmpStrs[i], ':', StringSplitOptions.None);
                        // Values are parsed with the invariant culture, so the decimal separator
                        // is always '.', whatever the device locale.
                        _tianji_battle_boss_dict[tmpBoss[0]] = double.Parse(tmpBoss[1], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
                return _tianji_battle_boss_dict;
            }
        }

        //天极自动挑战英雄数组，key = pos [0,5]
        private string[] _tianji_hero_arrays;
        /// <summary>
        /// Always six slots, pre-filled with string.Empty so that unlisted positions read as empty
        /// rather than null. Each entry is 'pos:heroId', so '0:h1#3:h2' fills slots 0 and 3. A pos
        /// outside 0–5 throws IndexOutOfRangeException.
        /// </summary>
        public string[] tianji_hero_arrays {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["tianji_hero_array"];
                if(prop.isDirty) {
                    prop.isDirty = false;
                    _tianji_hero_arrays = new string[6];
                    for(int i = 0; i < 6; i++) {
                        _tianji_hero_arrays[i] = string.Empty;
                    }
                    var tmpStrs = CommonUtil.GetSplitString(prop.instPlayerProp.propVal, '#', StringSplitOptions.RemoveEmptyEntries);
                    for(int i = 0; i < tmpStrs.Length; i++) {
                        var tmpBoss = CommonUtil.GetSplitString(tmpStrs[i], ':', StringSplitOptions.None);
                        _tianji_hero_arrays[int.Parse(tmpBoss[0])] = tmpBoss[1];
                    }
                }

                return _tianji_hero_arrays;
            }
        }

        /// <summary>
        /// These three fields are filled together by the vipLev getter from the huiyuan_val prop.
        /// </summary>
        private int _vipLev;
        private int _remaindVipVal;
        private int _totalVipVal;
        public int totalVipVal {
            get {
                // Reads vipLev first only so that a dirty huiyuan_val prop is reparsed before
                // _totalVipVal is returned.
                int vLev = vipLev;
                return _totalVipVal;
            }
        }
        public int vipLev {
            get {
                GrowPlayerProp prop = fullPlayer.instPlayerProps["huiyuan_val"];
                if(prop.isDirty) {
                    prop.isDirty = false;
                    _vipLev = 0;
                    _totalVipVal = 0;
                    _remaindVipVal = (int)prop.instPlayerProp.totalCount;
                    // Walks dictRechargeVip from level 0, spending each level's upexp while enough
                    // remains. With upexp 10, 20, 30 for levels 0–2 and a total of 35: 35→25 (lev
                    // 1), 25→5 (lev 2), then 5 < 30 stops, giving vipLev 2, remainder 5 and
                    // _totalVipVal 60, since the unreached level's upexp is counted too. A total
                    // of exactly 30 stops at lev 2 with _totalVipVal 30. A missing row also stops
                    // the walk.
                    do {
                        DictRechargeVip.Model tmpVipModel = DictDataManager.Instance.dictRechargeVip.GetModel(_vipLev);
                        if(tmpVipModel == null) {
                            break;
                        }
                        _totalVipVal += tmpVipModel.upexp;
                        if(_remaindVipVal < tmpVipModel.upexp) {
                            break;
                        }
                        _remaindVipVal -= tmpVipModel.upexp;
                        _vipLev++;
                    } while(_remaindVipVal > 0);

                }
                return _vipLev;
            }
        }
        /// <summary>
        /// Null when vipLev stopped on a level that has no table row, that is, past the last
        /// configured VIP level.
        /// </summary>
        public DictRechargeVip.Model currentVipModel {
            get {
                return DictDataManager.Instance.dictRechargeVip.GetModel(vipLev);
            }
        }

        #region 玩家属性
        /// <summary>
        /// Each of these prop getters reads the named prop through fullPlayer on every access, with
        /// no caching.
        /// </summary>
        public long coin {
            get {
                return GetLongPropValByPropEnum("coin");
            }
        }
        public long ruby {
            get {
                return GetLongPropValByPropEnum("ruby");
            }
        }
        //技能点
        public long skill_point {
            get {
                return GetLongPropValByPropEnum("skill_point");
            }
        }

        public long equip_val {
            get {
                return GetLongPropValByPropEnum("equip_val");
            }
        }

        public int exp {
            get {
                // The long prop value is narrowed to int by the cast.
                return (int)GetLongPropValByPropEnum("exp");
            }
        }

        public long hero_val {
            get {
                return GetLongPropValByPropEnum("hero_val");
            }
        }

        public long girl_val {
            get {
                return GetLongPropValByPropEnum("girl_val");
            }
        }

        public long xiuwei_val {
            get {
                return GetLongPropValByPropEnum("xiuwei_val");
            }
        }

        public long yueli_val {
            get {
                return GetLongPropValByPropEnum("yueli_val");
            }
        }

        public long wencai_val {
            get {
                return GetLongPropValByPropEnum("wencai_val");
            }
        }
        public long menpai_jiyuan_val {
            get {
                return GetLongPropValByPropEnum("menpai_jiyuan_val");
            }
        }
        public long mingsheng_val {
            get {
                return GetLongPropValByPropEnum("mingsheng_val");
            }
        }
        public long huiyuan_val {
            get {
                return GetLongPropValByPropEnum("huiyuan_val");
            }
        }

        #endregion

        /// <summary>
        /// Both lookups are forwarded unchanged to fullPlayer, and the prop getters above depend on
        /// them.
        /// </summary>
        public long GetLongPropValByPropEnum(string propEnum) {
            return fullPlayer.GetLongPropValByPropEnum(propEnum);
        }
        public string GetStringPropValByPropEnum(string propEnum) {
            return fullPlayer.GetStringPropValByPropEnum(propEnum);
        }

        #region 玩家属性
        /// <summary>
        /// These fields have no initializer here, so they must be assigned before
        /// FreshPlayerAttribute runs, because each refresh starts by calling Reset on its field.
        /// </summary>
        public NormalAttributeData jingjieAttributeData;
        public NormalAttributeData yueliAttributeData;
        public NormalAttributeData chenghaoAttributeData;

        /// <summary>
        /// Rebuilds all three totals from the current levels and titles; each part resets its own
        /// data first, so repeated calls do not stack bonuses.
        /// </summary>
        public void FreshPlayerAttribute() {
            FreshPlayerJingjieLevAttribute();
            FreshPlayerYueliLevAttribute();
            FreshPlayerChenghaoAttribute();
        }
        private void FreshPlayerJingjieLevAttribute() {
            jingjieAttributeData.Reset();
            // Every ability id in the jingjie level model's advance_add list is added, whereas the
            // yueli refresh passes its advance_add as a single id.
            foreach(var tmpItem in jingjieLevModel.advance_add) {
                DictAbility.Model ability = DictDataManager.Instance.dictAbility.GetModel(tmpItem);
                jingjieAttributeData.Add(ability);
            }
        }

        private void FreshPlayerYueliLevAttribute() {
            yueliAttributeData.Reset();
            DictAbility.Model ability = DictDataManager.Instance.dictAbility.GetModel(yueliLevModel.advance_add);
            yueliAttributeData.Add(ability);
        }

        /// <summary>
        /// 刷新称号属性,被动佩戴属性计算入角色称号属性
        /// </summary>
        private void FreshPlayerChenghaoAttribute() {
            chenghaoAttributeData.Reset();
            // The equipped title id is read as a prop and narrowed to int so it can be compared
            // with each parsed active id.
            int currentChenghaoID = (int)GetLongPropValByPropEnum("current_equip_chenghao_id");
            // Every active title adds its jihuo ability, and the one matching the equipped id also
            // adds its peidai ability. For example, active 3 and 5 with 5 equipped gives jihuo(3)
            // + jihuo(5) + peidai(5). Ids missing from dictPlayerChenghao are skipped, while a
            // non-numeric id throws in int.Parse.
            foreach(string chenghaoID in active_chenghao_list) {
                int chenghaoIDInt = int.Parse(chenghaoID);
                DictPlayerChenghao.Model chenghaoModel = DictDataManager.Instance.dictPlayerChenghao.GetModel(chenghaoIDInt);
                if(chenghaoModel == null) {
                    continue;
                }
                DictAbility.Model ability = DictDataManager.Instance.dictAbility.GetModel(chenghaoModel.jihuo);
                chenghaoAttributeData.Add(ability);
                //设置当前佩戴的称号属性
                if(chenghaoIDInt == currentChenghaoID) {
                    ability = DictDataManager.Instance.dictAbility.GetModel(chenghaoModel.peidai);
                    chenghaoAttributeData.Add(ability);
                }
            }
        }

        #region 阵容

        /// <summary>
        /// Counts the non-empty slots of the six-slot line-up, so the result is between 0 and 6.
        /// </summary>
        public int ArrayHasHeroCount() {
            List<string> heroArray = GetPlayerHeroArrays();
            int hasHeroCount = 0;
            foreach(var tmpItem in heroArray) {
                if(string.IsNullOrEmpty(tmpItem)) {
                    continue;
                }
                ++hasHeroCount;                
            }
            return hasHeroCount;
        }

        /// <summary>
        /// 玩家已添加的英雄布阵列表初始大小为6.
        /// </summary>
        /// <returns>The player hero arrays.</returns>
        public List<string> GetPlayerHeroArrays() {
            // SetPlayerHeroArrays writes a trailing '&', so six slots split into seven parts and
            // only the first six are read. Plain numeric ids gain the 'hero-' prefix:
            // '12&hero-3&&' becomes ['hero-12', 'hero-3', '', '', '', ''], with missing parts
            // padded by string.Empty.
            string[] heroIDList = instPlayer.heroArray.Split('&');
            List<string> returnList = new List<string>(6);
            for(int i = 0; i < 6; i++) {
                if(heroIDList.Length > i) {
                    int intHeroID = -1;
                    if(int.TryParse(heroIDList[i], out intHeroID)) {
                        heroIDList[i] = "hero-" + intHeroID;
                    }
                    returnList.Add(heroIDList[i]);
                } else {
                    returnList.Add(string.Empty);
                }
            }
            return returnList;
        }

        /// <summary>
        /// Resolves each non-empty slot through fullPlayer.GetGrowHero, so the returned list has no
        /// gaps and its indexes do not match slot positions.
        /// </summary>
        public List<GrowHero> GetPlayerGrowHeroArrays() {
            List<string> heroArray = GetPlayerHeroArrays();
            List<GrowHero> returnList = new List<GrowHero>();
            foreach(var tmpItem in heroArray) {
                if(string.IsNullOrEmpty(tmpItem)) {
                    continue;
                }
                returnList.Add(fullPlayer.GetGrowHero(tmpItem));
            }
            return returnList;
        }

        /// <summary>
        /// Sets the player hero arrays.
        /// 角色上阵的英雄
        /// </summary>
        /// <param name="arrays">Arrays.</param>
        public void SetPlayerHeroArrays(List<string> arrays) {
            // Every entry, empty ones included, is followed by '&', so ['a', '', 'b'] becomes
            // 'a&&b&' and empty slots keep their position. Only instPlayer.heroArray in memory is
            // updated.
            StringBuilder tmpHeroArrays = new StringBuilder();
            for(int i = 0; i < arrays.Count; i++) {
                tmpHeroArrays.Append(arrays[i]);
                tmpHeroArrays.Append("&");
            }
            instPlayer.heroArray = tmpHeroArrays.ToString();
        }

        public bool IsHeroExistArray(string heroId) {
            List<string> heroArray = GetPlayerHeroArrays();
            // Compares against the normalized ids from GetPlayerHeroArrays, so a numeric id only
            // matches in its 'hero-' form.
            for(int i = 0; i < heroArray.Count; i++) {
                if(heroArray[i].Equals(heroId)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 上阵英雄.
        /// 添加一个英雄到第一个空位
        /// </summary>
        /// <param name="heroId">Hero ID.</param>
        /// <returns><c>true</c>, if the hero was added, <c>false</c> otherwise.</returns>
        public bool AddPlayerHeroArray(string heroId) {
            List<string> heroArray = GetPlayerHeroArrays();
            // Returns false without writing when the hero already holds a slot.
            if(heroArray.Contains(heroId)) {
                return false;
            }
            bool addResult = false;
            // The first empty slot takes the hero. With all six slots full, the list is still
            // written back and false is returned.
            for(int i = 0; i < heroArray.Count; i++) {
                if(string.IsNullOrEmpty(heroArray[i])) {
                    heroArray[i] = heroId;
                    addResult = true;
                    break;
                }
            }
            SetPlayerHeroArrays(heroArray);
            return addResult;
        }

        /// <summary>
        /// Deletes the player hero array.
        /// 删除一个英雄
        /// </summary>
        /// <returns><c>true</c>, if player hero array was deleted, <c>false</c> otherwise.</returns>
        /// <param name="heroId">Hero ID.</param>
        public bool DeletePlayerHeroArray(string heroId) {
            List<string> heroArray = GetPlayerHeroArrays();

            // The main hero can never be removed from the line-up.
            if(heroId.Equals(instPlayer.mainHeroId)) {
                return false;
            }
            bool deleteResult = false;


            // Only the first matching slot is cleared, to an empty string, so the other heroes
            // keep their positions.
            for(int i = 0; i < heroArray.Count; i++) {
                if(heroArray[i].Equals(heroId)) {
                    heroArray[i] = string.Empty;
                    deleteResult = true;
                    break;
                }
            }

            SetPlayerHeroArrays(heroArray);
            return deleteResult;
        }
        #endregion
        /// <summary>
        /// 加玩家经验
        /// </summary>
        /// <param name="sourceExp">Source exp.</param>
        /// <param name="addExp">Add exp.</param>
        /// <param name="sourceLev">Source lev.</param>
        /// <param name="newLev">New lev.</param>
        /// <param name="newExp">New exp.</param>
        public static void AddPlayerExp(int sourceExp, int addExp, int sourceLev, out int newLev, out int newExp) {
            // Depends only on its arguments and dictPlayerLevel, where each level's exp is the
            // amount needed to leave that level.
            int nowLev = sourceLev;
            int nowExp = sourceExp + addExp;
            DictPlayerLevel.Model model = DictDataManager.Instance.dictPlayerLevel.GetModel(nowLev);
            // When sourceLev has no row, the level stays the same and newExp is simply sourceExp
            // plus addExp.
            if(model == null) {
                // 每个等级都要有配置
            } else {
                // Example with exp 100 for lev 1, 200 for lev 2 and 300 for lev 3, starting from
                // lev 1 with sourceExp 50 and addExp 300. That gives 350, minus 100 is 250 (lev
                // 2), minus 200 is 50 (lev 3), minus 300 is -250, which stops the loop. Adding 300
                // back leaves lev 3 with 50.
                nowExp -= model.exp;
                while(nowExp >= 0) {
                    nowLev++;
                    model = DictDataManager.Instance.dictPlayerLevel.GetModel(nowLev);
                    // At the last configured level the loop steps back to it, and the leftover is
                    // added back to that level's exp. If lev 3 is last and 10 remains after paying
                    // for it, the result is lev 3 with 310, so surplus builds up at the cap.
                    if(model == null) {// 表示到顶级了
                        nowLev--;
                        model = DictDataManager.Instance.dictPlayerLevel.GetModel(nowLev);
                        break;
                    } else {
                        nowExp -= model.exp;
                    }
                }
                if(model != null) {
                    nowExp += model.exp;
                }
            }
            newLev = nowLev;
            newExp = nowExp;
        }
        #endregion
    }

}
