/*
 * Wraps one equipment instance from the server with its dictionary model, gem slots and computed
 * attribute totals. The constructor and Update both call FreshAttribute. FreshAttribute rebuilds
 * the gem slots from the instance string, then rebuilds normalAttribute from the base model,
 * level, star and gem bonuses. The stat getters only read that result, so they are stale until
 * FreshAttribute runs again. The remaining methods read the same slots and star level to answer
 * tip, return and sell-back queries.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Com.Communication;

namespace Grow
{
	public class GrowEquip
	{
		public GrowFullPlayer fullPlayer{get;private set;}
		public PBInstEquip instEquip;
		public string[] baoshiGoods;
		/// <summary>
		/// Cached dictionary row for instEquip.equipId, loaded on first read of modelData and
		/// cleared by Update only when the id changes.
		/// </summary>
		private DictEquipEquip.Model _modelData;
		public DictEquipEquip.Model modelData{
			get{
				if(_modelData == null){
					_modelData = DictDataManager.Instance.dictEquipEquip.GetModel(instEquip.equipId);
				}
				return _modelData;
			}
		}

		public NormalAttributeData normalAttribute; 

		public Dictionary<string,GrowSkill> skillGSs = new Dictionary<string, GrowSkill>();

		public bool IsMagicKey{
			get{
				return modelData.equip_type == "magic_key" || modelData.equip_type == "magic_key_left" || modelData.equip_type == "magic_key_right";
			}
		}

		public double attack{
			get{
				return normalAttribute.phy_attack + normalAttribute.mag_attack;
			}
		}

		public double defence{
			get{
				return normalAttribute.pyh_def + normalAttribute.mag_def;
			}
		}

		public double hp{
			get{
				return normalAttribute.add_maxhp;
			}
		}

		public double mp{
			get{
				return normalAttribute.add_maxmp;
			}
		}

		public double shenfa{
			get{
				return normalAttribute.shenfa;
			}
		}
		
		public double neili{
			get{
				return normalAttribute.neili;
			}
		}
		
		public double jingu{
			get{
				return normalAttribute.jinggu;
			}
		}
		
		public double weaponFactor{
			get{
				return normalAttribute.weaponFactor;
			}
		}
		
		public double attack_speed{
			get{
				return normalAttribute.attack_speed;
			}
		}

		public GrowEquip(GrowFullPlayer parentPlayer,PBInstEquip instEquip){
			this.fullPlayer = parentPlayer;
			this.instEquip = instEquip;
			FreshAttribute();
		}

		public void Update(PBInstEquip updateInstEquip){
			// Same id keeps the cached model, and a new id forces modelData to load the new row.
			if(this.instEquip.equipId != updateInstEquip.equipId){
				_modelData = null;
			}
			this.instEquip = updateInstEquip;
			FreshAttribute();
		}

		/// <summary>
		/// Sums qulity - 9 over filled slots, so gems of qulity 12 and 10 give 3 + 1 = 4.
		/// </summary>
		public int GetBaoshiLevs(){
			int totalLevs = 0;
			for(int i=0;i<baoshiGoods.Length;i++){
				if(string.IsNullOrEmpty(baoshiGoods[i])){
					continue;
				}
				DictGood.Model goodModel = DictDataManager.Instance.dictGood.GetModel(baoshiGoods[i]);
				totalLevs += goodModel.qulity - 9;
			}
			return totalLevs;
		}

		/// <summary>
		/// Writes every slot, empty ones too, in the index=good form FreshAttribute parses, e.g.
		/// "0=,1=g7,".
		/// </summary>
		public string GetBaoshiString(){
			string str = string.Empty;
			for(int i=0;i<baoshiGoods.Length;i++){
				str += i+"="+baoshiGoods[i]+",";
			}
			return str;
		}

		public bool HasInsertBaoshi(){
			for(int i=0;i<baoshiGoods.Length;i++){
				if(string.IsNullOrEmpty(baoshiGoods[i])){
					continue;
				}
				return true;
			}
			return false;
		}

		public void FreshAttribute(){
			//加载宝石
			baoshiGoods = new string[modelData.can_insert_good_num];
			for(int i=0;i<baoshiGoods.Length;i++){
				baoshiGoods[i] = string.Empty;
			}
			// instEquip.baoshiGoods holds comma-separated index=goodId pairs, e.g. "0=g1,2=g3"
			// fills slots 0 and 2 and leaves slot 1 empty.
			string[] arrs = CommonUtil.GetSplitString(instEquip.baoshiGoods,',',StringSplitOptions.RemoveEmptyEntries);
			foreach(var arr in arrs){
				string[] arr_2 = CommonUtil.GetSplitString(arr,'=',StringSplitOptions.None);
				int index = int.Parse(arr_2[0]);
				// An index at or past the model's slot count is dropped rather than stored.
				if(index < baoshiGoods.Length){
					baoshiGoods[index] = arr_2[1];
				}
			}
		
			// Reset before adding so repeated refreshes do not stack bonuses. Order is base,
			// level, star, then gems.
			normalAttribute.Reset();
			normalAttribute.Add(modelData);
			AddLevelAttribute();
			AddStarAttribute();
			AddGoodAttribtue();

		}

		void AddLevelAttribute(){

			// Level 1 adds nothing. At level 5 the gain is 4 * attack_lev, and the same rule
			// applies to defence, hp and mp.
			normalAttribute.phy_attack += modelData.attack_lev * (instEquip.level - 1);
			
			normalAttribute.pyh_def += modelData.defence_lev * (instEquip.level - 1);
		
			normalAttribute.add_maxhp += modelData.hp_lev * (instEquip.level - 1);
			
			normalAttribute.add_maxmp += modelData.mp_lev * (instEquip.level - 1);
		}
		
		/// <summary>
		/// Same (n - 1) rule as levels, and it also covers shenfa, jinggu and neili.
		/// </summary>
		void AddStarAttribute(){
			normalAttribute.phy_attack += modelData.attack_star * (instEquip.starLev - 1);
			normalAttribute.pyh_def += modelData.defence_star * (instEquip.starLev - 1);
			
			normalAttribute.add_maxhp += modelData.hp_star * (instEquip.starLev - 1);
			normalAttribute.add_maxmp += modelData.mp_star * (instEquip.starLev - 1);
		
			normalAttribute.shenfa += modelData.shenfa_star * (instEquip.starLev - 1);
			normalAttribute.jinggu += modelData.jinggu_star * (instEquip.starLev - 1);
			normalAttribute.neili += modelData.neili_star * (instEquip.starLev - 1);
		}
		

		void AddGoodAttribtue(){
			for(int i=0;i<baoshiGoods.Length;i++){
				if(string.IsNullOrEmpty(baoshiGoods[i])){
					continue;
				}
				DictGood.Model goodModel = DictDataManager.Instance.dictGood.GetModel(baoshiGoods[i]);
				// Each gem adds the ability row named by its good's abilityId.
				DictAbility.Model abilityModel = DictDataManager.Instance.dictAbility.GetModel(goodModel.abilityId);
				normalAttribute.Add(abilityModel);
			}	
		}
		
		void AddHeroSkillAttribute(){
			foreach(var item in skillGSs){
				normalAttribute.Add(item.Value.normalAttributeData);
			}
		}

		/// <summary>
		/// Matches on the skill model id, not on the dictionary key, and returns null when nothing
		/// matches.
		/// </summary>
		public GrowSkill GetEquipSkill(string skillId){
			foreach(var item in skillGSs){
				if(item.Value.modelData.id == skillId){
					return item.Value;
				}
			}
			return null;
		}

		#region Tip

		public bool breakUpTip{
			get{
				return false;
			}
		}
		
		public bool skillUpTip{
			get{
				return false;
			}
		}	

		public bool starUpTip{
			get{
			
				// Checks run cheapest first, and any failure means no star-up tip.
				if(instEquip.starLev >= GrowFun.maxEquipStar){
					return false;
				}

				// The star row is looked up by the model's quality and the current star, and a
				// missing row means no upgrade is defined.
				DictEquipEquipStar.Model starModel = DictDataManager.Instance.dictEquipEquipStar.GetModelByQulityStar(modelData.qulity,instEquip.starLev);
				if(starModel == null){
					return false;
				}

				bool enough = fullPlayer.CheckCondition(starModel.cost);
				if(!enough){
					return false;
				}

				// The other unused equips given back by the player must number at least
				// cost_self_num, apart from the player's cost condition.
				List<GrowEquip> minusGEs = fullPlayer.GetOtherNotUsedGrowEquips(this);
			
				long ownNum = minusGEs.Count;
				if(ownNum < starModel.cost_self_num){
					return false;
				}

				return true;
			}
		}
		
		#endregion


		/// <summary>
		/// True when any gem is inserted or the star is above 1, because either one gives something
		/// to hand back.
		/// </summary>
		public bool CanRertun(){
			if(HasInsertBaoshi()){
				return true;
			}
			if(instEquip.starLev > 1){
				return true;
			}
			return false;
		}

		public bool CanStack(){
			return !CanRertun();
		}

		public UpdateData Return(){
			UpdateData cost = new UpdateData();

			for(int i=0;i<baoshiGoods.Length;i++){
				if(string.IsNullOrEmpty(baoshiGoods[i])){
					continue;
				}
				cost.AddGood(baoshiGoods[i],1);
			}
			
			// One entry per star already gained. At starLev 3 rows 1 and 2 each add equip_val *
			// cost_self_num and cost_coin * cost_self_num.
			for(int i=1;i<instEquip.starLev;i++){
				DictEquipEquipStar.Model starModel = DictDataManager.Instance.dictEquipEquipStar.GetModelByQulityStar(modelData.qulity,i);
				if(starModel == null){
					continue;
				}
				cost.AddPlayerPropVal("equip_val",modelData.equip_val*starModel.cost_self_num);
				cost.AddPlayerPropVal("coin",modelData.cost_coin*starModel.cost_self_num);	
			}

			return cost;
		}
		
		/// <summary>
		/// Same as Return plus one base equip_val and cost_coin for the item itself.
		/// </summary>
		public UpdateData Cost(){
			//返回卖回
			UpdateData cost = new UpdateData();
			cost.AddPlayerPropVal("equip_val",modelData.equip_val);
			cost.AddPlayerPropVal("coin",modelData.cost_coin);
			for(int i=0;i<baoshiGoods.Length;i++){
				if(string.IsNullOrEmpty(baoshiGoods[i])){
					continue;
				}
				cost.AddGood(baoshiGoods[i],1);
			}

			for(int i=1;i<instEquip.starLev;i++){
				DictEquipEquipStar.Model starModel = DictDataManager.Instance.dictEquipEquipStar.GetModelByQulityStar(modelData.qulity,i);
				if(starModel == null){
					continue;
				}
				cost.AddPlayerPropVal("equip_val",modelData.equip_val*starModel.cost_self_num);
				cost.AddPlayerPropVal("coin",modelData.cost_coin*starModel.cost_self_num);	
			}
			return cost;
		}
	}
}
