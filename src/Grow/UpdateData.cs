/*
 * Gathers gains from drops into running totals per id, kept apart for player props, player exp,
 * hero exp, heroes, goods and equips, and Add merges one collector into another. ToDropData turns
 * the positive totals into a Drop list for display. ToNetData reads the shared GrowFun.Ins player
 * to turn the totals into a CSSyncInstData of cloned, updated instances. EquipCost changes the
 * equip and prop totals, so it has to run before ToNetData for its cap to show up in the request.
 * ToNetData also adds goods to dropAddGoods for duplicate heroes, so the collector is changed each
 * time it is converted.
 */
using System.Collections.Generic;
using Com.Communication;
namespace Grow
{
    public class UpdateData
    {
        /// <summary>
        /// Each map holds item id to summed quantity; any id may appear, and the totals can be zero
        /// or negative.
        /// </summary>
        Dictionary<string, int> dropAddGoods = new Dictionary<string, int>();
        Dictionary<string, int> dropAddEquips = new Dictionary<string, int>();
        Dictionary<string, int> dropAddHeros = new Dictionary<string, int>();

        public List<string> jiyuanList = new List<string>();
        /// <summary>
        /// Player exp is kept out of playerPropVals, so the coin-style getters, GetDropedNum and
        /// ToDropData never report it.
        /// </summary>
        int playerAddExp;
        
        public long coin
        {
            get
            {
                long retCoin = 0;
                // An absent key leaves retCoin at 0, so the property reads 0 when no coin has been
                // collected.
                playerPropVals.TryGetValue("coin", out retCoin);
                return retCoin;
            }
        }
        public long ruby
        {
            get
            {
                long retVal = 0;
                playerPropVals.TryGetValue("ruby", out retVal);
                return retVal;
            }
        }
        public long skillPoint
        {
            get
            {
                long retVal = 0;
                playerPropVals.TryGetValue("skill_point", out retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Values added under a player prop key go here, while playerPropCounts keeps a separate
        /// int tally. ToNetData merges both into one cloned prop per key.
        /// </summary>
        Dictionary<string, long> playerPropVals = new Dictionary<string, long>();

        Dictionary<string, int> playerPropCounts = new Dictionary<string, int>();
        Dictionary<string, int> heroExps = new Dictionary<string, int>();
        /// <summary>
        /// Each total is added key by key, so merging a collector that has coin 50 into one that
        /// has coin 30 gives coin 80.
        /// </summary>
        public void Add(UpdateData other)
        {
            foreach (var item in other.heroExps)
            {
                if (!heroExps.ContainsKey(item.Key))
                {
                    heroExps.Add(item.Key, 0);
                }
                heroExps[item.Key] += item.Value;
            }

            this.playerAddExp += other.playerAddExp;
            AddGoodsDict(other.dropAddGoods);
            AddEquipsDict(other.dropAddEquips);
            AddHerosDict(other.dropAddHeros);

            foreach (var item in other.playerPropCounts)
            {
                AddPlayerPropCount(item.Key, item.Value);
            }
            foreach (var item in other.playerPropVals)
            {
                AddPlayerPropVal(item.Key, item.Value);
            }

            // jiyuan ids are appended as they come, so repeats stay in the list.
            this.jiyuanList.AddRange(other.jiyuanList);
        }
        public void AddDrops(List<Drop> drops)
        {
            foreach (Drop drop in drops)
            {
                Add(drop.className, drop.propName,drop.objName,drop.objNum);
            }      
        }
        public void AddDrop(Drop drop)
        {
            Add(drop.className, drop.propName, drop.objName, drop.objNum);
        }

        public void Add(string classId, string propId, string objId, long lnum)
        {
            // The long is narrowed to int before it is recorded, so quantities must fit in int
            // range.
            Add(classId, propId, objId, (int)lnum);
        }
        /// <summary>
        /// classId chooses the map. For players, only exp is special-cased and any other prop name
        /// adds to playerPropVals, with objId ignored. For heroes, exp goes to that hero's exp and
        /// anything else counts as hero copies.
        /// </summary>
        public void Add(string classId,string propId,string objId,int num)
        {
            if (classId == "player")
            {
                switch (propId)
                {
                    case "exp":
                        AddPlayerExp(num);
                        break;
                    default:
                        AddPlayerPropVal(propId, num);
                        break;
                }
            }else if(classId == "hero")
            {
                if (propId == "exp")
                {
                    AddHeroExp(objId, num);
                }else
                {
                    AddHero(objId,num);
                }
            }else if(classId == "equip")
            {
                AddEquip(objId, num);
            }
            else if (classId == "good")
            {
                AddGood(objId, num);
            }else
            {
                // An unknown class is logged and then dropped, and nothing is recorded.
                UnityEngine.Debug.LogError("add error classId:" + classId) ;
            }
        }

        public void AddEquip(string dropEquip, int num)
        {
            if (!dropAddEquips.ContainsKey(dropEquip))
            {
                dropAddEquips.Add(dropEquip, 0);
            }
            dropAddEquips[dropEquip] += num;
        }

        /// <summary>
        /// Only equips and goods are counted; every other class gives 0.
        /// </summary>
        public int GetDropedNum(string classId, string propId, string objId)
        {
            if (classId.Equals("equip"))
            {
                if (dropAddEquips.ContainsKey(objId))
                {
                    return dropAddEquips[objId];
                }
                return 0;
            }else if (classId.Equals("good"))
            {
                if (dropAddGoods.ContainsKey(objId))
                {
                    return dropAddGoods[objId];
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Each list entry counts as one unit, so a repeated id adds up, for example ["a","a"]
        /// gives a=2.
        /// </summary>
        public void AddEquips(List<string> dropEquips)
        {
            foreach (var item in dropEquips)
            {
                AddEquip(item,1);
            }
        }
        public void AddEquipsDict(Dictionary<string, int> dropEquips)
        {
            foreach (var item in dropEquips)
            {
                AddEquip(item.Key, item.Value);
            }
        }

        public void AddGood(string dropGood,int num)
        {
            if (!dropAddGoods.ContainsKey(dropGood))
            {
                dropAddGoods.Add(dropGood, 0);
            }
            dropAddGoods[dropGood] += num;
        }
        public void AddGoods(List<string> dropGoods)
        {
            foreach (var item in dropGoods)
            {
                AddGood(item, 1);
            }
        }
        public void AddGoodsDict(Dictionary<string,int> dropGoods)
        {
            foreach (var item in dropGoods)
            {
                AddGood(item.Key,item.Value);
            }
        }

        public void AddHero(string dropHero, int num)
        {
            if (!dropAddHeros.ContainsKey(dropHero))
            {
                dropAddHeros.Add(dropHero, 0);
            }
            dropAddHeros[dropHero] += num;
        }
        public void AddHeros(List<string> dropHeros)
        {
            foreach (var item in dropHeros)
            {
                AddHero(item, 1);
            }
        }
        public void AddHerosDict(Dictionary<string, int> dropHeros)
        {
            foreach (var item in dropHeros)
            {
                AddHero(item.Key, item.Value);
            }
        }


        public void AddPlayerExp(int exp)
        {
            this.playerAddExp += exp;
        }
        public void AddHeroExp(string heroId,int exp)
        {
            if (!heroExps.ContainsKey(heroId))
            {
                heroExps.Add(heroId, 0);
            }
            heroExps[heroId] += exp;
        }
        /// <summary>
        /// If the key is new, it starts at count; otherwise count is added to it.
        /// </summary>
        public void AddPlayerPropCount(string prop, int count)
        {
            if (playerPropCounts.ContainsKey(prop))
            {
                playerPropCounts[prop] += count;
            }
            else
            {
                playerPropCounts[prop] = count;
            }
        }
        public void AddPlayerPropVal(string prop, long val)
        {
            if (playerPropVals.ContainsKey(prop))
            {
                playerPropVals[prop] += val;
            }else
            {
                playerPropVals[prop] = val;
            }
        }

        /// <summary>
        /// The text is built from ToDropData, so it holds the same positive entries in the same
        /// order.
        /// </summary>
        public System.Text.StringBuilder ToDropSB()
        {
            List<Drop> drops = ToDropData();
            System.Text.StringBuilder msg = new System.Text.StringBuilder();
            CommonDataUtil.GetDropsToSB(drops ,ref msg );
            return msg;
        }

        /// <summary>
        /// Entries come out grouped as player props, goods, equips, then heroes. Player exp and
        /// hero exp are not included.
        /// </summary>
        public List<Drop> ToDropData()
        {
            List<Drop> retList = new List<Drop>();
            foreach (var item in playerPropVals)
            {
                // Only positive totals are listed, and each long prop value is narrowed to int for
                // objNum.
                if (item.Value > 0)
                {
                    var drop = new Drop();
                    drop.className = "player";
                    drop.propName = item.Key;
                    drop.objNum = (int)item.Value;
                    retList.Add(drop);
                }
            }

            foreach (var item in dropAddGoods)
            {
                if (item.Value > 0)
                {
                    var drop = new Drop();
                    drop.className = "good";
                    drop.objName = item.Key;
                    drop.objNum = (int)item.Value;
                    retList.Add(drop);
                }
            }

            foreach (var item in dropAddEquips)
            {
                if (item.Value > 0)
                {
                    var drop = new Drop();
                    drop.className = "equip";
                    drop.objName = item.Key;
                    drop.objNum = (int)item.Value;
                    retList.Add(drop);
                }
            }

            foreach (var item in dropAddHeros)
            {
                if (item.Value > 0)
                {
                    var drop = new Drop();
                    drop.className = "hero";
                    drop.objName = item.Key;
                    drop.objNum = (int)item.Value;
                    retList.Add(drop);
                }
            }
            return retList;
        }


        /// <summary>
        /// Every changed instance is a deep clone of the shared player's data with the gains added,
        /// so nothing local changes until the reply is synced.
        /// </summary>
        public Com.Communication.CSSyncInstData ToNetData()
        {
            Com.Communication.CSSyncInstData csmsg = new Com.Communication.CSSyncInstData();

            Dictionary<string, Com.Communication.PBInstPlayerProp> exPropDict = new Dictionary<string, PBInstPlayerProp>();
            // The count tally goes into total, daily and monthly, and the clone is kept by key so
            // the value loop below can keep adding to it.
            foreach (var item in playerPropCounts)
            {
                GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[item.Key];
                Com.Communication.PBInstPlayerProp newProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
                newProp.totalCount += item.Value;
                newProp.dayliCount += item.Value;
                newProp.monthCount += item.Value;
                exPropDict.Add(item.Key, newProp);
            }

            // A key found in both maps shares one clone: coin count 5 plus coin value 100 gives
            // one prop whose totalCount has risen by 105.
            foreach (var item in playerPropVals)
            {
                Com.Communication.PBInstPlayerProp newProp = null;
                if (exPropDict.ContainsKey(item.Key))
                {
                    newProp = exPropDict[item.Key];
                }
                else
                {
                    GrowPlayerProp prop = GrowFun.Ins.growFullPlayer.instPlayerProps[item.Key];
                    newProp = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayerProp>(prop.instPlayerProp);
                    exPropDict.Add(item.Key, newProp);
                }
                newProp.dayliCount += item.Value;
                newProp.monthCount += item.Value;
                newProp.totalCount += item.Value;
            }
            csmsg.updateInstPlayerProps.AddRange(exPropDict.Values);

            List<PBInstHero> exHeros = new List<PBInstHero>();
            foreach (var item in heroExps)
            {
                // Exp for a hero the player does not own is silently dropped.
                var instAHero = GrowFun.Ins.growFullPlayer.GetGrowHero(item.Key);
                if (instAHero == null)
                {
                    continue;
                }
                var newInstHero = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstHero>(instAHero.instHero);
                GrowNet.AddHeroExp(item.Value, newInstHero);
                exHeros.Add(newInstHero);
            }

            List<string> addHeros = new List<string>();
            // Hero copies turn into that hero's star-up goods at 10 goods a copy. A hero already
            // owned converts every copy. A new hero is added once, and its remaining copies
            // convert: 3 copies of a new hero give one hero plus 20 goods.
            foreach (var item in dropAddHeros)
            {
                if (item.Value <= 0)
                {
                    continue;
                }
                DictHeroHero.Model model = DictDataManager.Instance.dictHeroHero.GetModel(item.Key);
                if (GrowFun.Ins.growFullPlayer.GetGrowHero(item.Key) != null)
                {
                    AddGood(model.star_up_good_id, item.Value * maxUpdateCopyDataEquipCount);
                }
                else
                {
                    if (addHeros.Contains(item.Key))
                    {
                        AddGood(model.star_up_good_id, item.Value * maxUpdateCopyDataEquipCount);
                    }
                    else
                    {
                        addHeros.Add(item.Key);
                        if (item.Value > 1)
                        {
                            AddGood(model.star_up_good_id, (item.Value - 1) * maxUpdateCopyDataEquipCount);
                        }
                    }
                }
            }
            // GoodToData has to run after the hero loop, because that loop adds the converted
            // star-up goods to dropAddGoods.
            EquipToData(csmsg);
            csmsg.addHeros.AddRange(addHeros);
            GoodToData(csmsg);

            csmsg.updateInstHeros.AddRange(exHeros);
            // The merged jiyuan id string from growMenPai goes into a string prop, as a separate
            // entry in updateInstPlayerProps.
            if (jiyuanList.Count > 0)
            {
                var newStr = GrowFun.Ins.growFullPlayer.growMenPai.AddMenpaiJiyuanIdList(jiyuanList);
                GrowNet.SetPlayerStringPropVal(csmsg, "menpai_jiyuan_id_list", newStr);
            }
            // Player exp is normally sent through AddPlayerExp, which works out the new level and
            // the new exp total.
            if (!exPropDict.ContainsKey("exp"))
            {
                var lastExp = GrowFun.Ins.growFullPlayer.exp;
                int afterLev = 0;
                int totalExpCount = 0;
                GrowSimplePlayer.AddPlayerExp(lastExp, playerAddExp, GrowFun.Ins.growFullPlayer.playerLev, out afterLev, out totalExpCount);
                // updateInstPlayer is only set when the level rises; otherwise the player record
                // is left out of the message.
                if (afterLev > GrowFun.Ins.growFullPlayer.playerLev)
                {
                    Com.Communication.PBInstPlayer newInstPlayer = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstPlayer>(GrowFun.Ins.growFullPlayer.instPlayer); ;
                    newInstPlayer.level = afterLev;
                    newInstPlayer.saveExp = afterLev;
                    csmsg.updateInstPlayer = newInstPlayer;
                }
                else
                {

                }
                // The exp prop is added as its own entry with totalCount set to the computed
                // total, not added to it.
                GrowNet.SetPlayerLongPropVal(csmsg, "exp", totalExpCount);
            }
            else
            {
                // If exp is also a prop key, the gained exp is just added to that merged prop with
                // no level calculation, and an error is logged.
                var prop = exPropDict["exp"];
                prop.totalCount += playerAddExp;
                UnityEngine.Debug.LogError("不被支持的逻辑错误,做一下兼容处理");
            }
            return csmsg;
        }

        /// <summary>
        /// This is the number of star-up goods per duplicate hero in ToNetData and also the cap on
        /// each equip's count in EquipCost.
        /// </summary>
        public const int maxUpdateCopyDataEquipCount = 10;
        private void EquipToData(Com.Communication.CSSyncInstData csmsg)
        {
            foreach (var item in dropAddEquips)
            {
                // One addEquips entry is written per unit, so a zero or negative count writes
                // nothing.
                for (int i = 0; i < item.Value; ++i)
                {
                    csmsg.addEquips.Add(item.Key);
                }
            }
        }
        private void GoodToData(Com.Communication.CSSyncInstData csmsg)
        {
            var allAddGoodsTmp = new Dictionary<string, int>();
            var allAddGoodsLast = new Dictionary<string, int>();
            // Goods the player already holds are sent as updated copies of the held instance, and
            // goods not yet held are sent as new AddGoodData entries.
            foreach (var item in dropAddGoods)
            {
                if (GrowFun.Ins.growFullPlayer.goods.ContainsKey(item.Key))
                {
                    if (!allAddGoodsLast.ContainsKey(item.Key))
                        allAddGoodsLast.Add(item.Key, 0);
                    allAddGoodsLast[item.Key] += item.Value;
                }
                else {
                    if (!allAddGoodsTmp.ContainsKey(item.Key))
                        allAddGoodsTmp.Add(item.Key, 0);
                    allAddGoodsTmp[item.Key] += item.Value;
                }
            }

            foreach (var item in allAddGoodsTmp)
            {
                // Totals of zero or below are left out of the new-goods list.
                if (item.Value <= 0)
                {
                    continue;
                }
                Com.Communication.AddGoodData addGood = new Com.Communication.AddGoodData();
                addGood.goodId = item.Key;
                addGood.num = item.Value;
                csmsg.addGoods.Add(addGood);
            }
            // Goods already held are sent even when their total is zero or negative, with goodNum
            // changed by that amount.
            foreach (var item in allAddGoodsLast)
            {
                var newInst = ProtoBuf.Serializer.DeepClone<Com.Communication.PBInstGood>(GrowFun.Ins.growFullPlayer.goods[item.Key].instGood);
                newInst.goodNum += item.Value;
                csmsg.updateInstGoods.Add(newInst);
            }
        }

        /// <summary>
        /// include <=12 equip 
        /// </summary>
        public void EquipCost()
        {
            // The keys are copied into a list first so the loop can reassign dictionary values
            // while it iterates.
            var keys = new List<string>(dropAddEquips.Keys);
            foreach (var item in keys)
            {
                var model = DictDataManager.Instance.dictEquipEquip.GetModel(item);
                // Only equips of quality 12 or lower are capped; higher qualities keep their full
                // count.
                if (model.qulity <= 12)
                {
                    // The surplus over 10 is converted. With 13 copies of an equip worth equip_val
                    // 5 and cost_coin 20, 10 are kept and the 3 extra add 15 equip_val and 60 coin
                    // as player props.
                    if (dropAddEquips[item] > maxUpdateCopyDataEquipCount)
                    {
                        int cnt = dropAddEquips[item] - maxUpdateCopyDataEquipCount;
                        dropAddEquips[item] = maxUpdateCopyDataEquipCount;
                        //给价值 转灵气
                        Add("player", "equip_val", string.Empty, model.equip_val * cnt);
                        Add("player", "coin", string.Empty, model.cost_coin * cnt);
                    }
                }else
                {

                }
            }
        }
    }
}
