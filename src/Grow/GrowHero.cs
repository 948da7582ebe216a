/*
 * Models one hero owned by the player: it resolves the hero's dictionary model, keeps equipped
 * gear in fixed slots and hero skills, and recomputes combat stats into normalAttribute.
 * FreshAttribute rebuilds those stats by resetting them, writing base values, then adding level
 * growth, equipment, skills and active star abilities in that order; Update calls it after each
 * new server instance. For the player's main hero the model is a clone whose stats and looks come
 * from the player's chosen attribute and image rows. It also derives hint flags and sends one-key
 * equip requests.
 */
using Com.Communication;
using System.Collections.Generic;
using System;

namespace Grow
{
	public class GrowHero
	{
		public PBInstHero instHero;

		public GrowFullPlayer fullPlayer{
			get;
			private set;
		}
		private DictHeroHero.Model _modelData;
		public DictHeroHero.Model modelData{
			get 
			{
				// For the main hero this is a private clone filled by ReSetModelData; for every
				// other hero it is the dictionary model.
				return _modelData;
			}
		}

		public DictHeroHeroTypeEnum hero_type{
			get
			{
				return (DictHeroHeroTypeEnum)modelData.hero_type;
			}
		}
		public DictHeroHeroStar.Model starModel{
			get
			{
				// Looked up on every access from the model's quality and the current star level,
				// so it follows star changes without caching.
				return DictDataManager.Instance.dictHeroHeroStar.GetModelByHeroQulityAndStar (modelData.qulity,instHero.starLev);
			}
		}
		public DictHeroHeroLev.Model levelModel{
			get
			{
				return DictDataManager.Instance.dictHeroHeroLev.GetModelByHeroQulityAndLevel (modelData.qulity,instHero.level);
			}
		}
		public bool IsHero{
			get{ 
				// hero_class 2 marks a hero and 1 marks a girl; any other value makes both IsHero
				// and IsGirl false.
				return modelData.hero_class == 2;
			}
		}
		public bool IsGirl{
			get{ 
				return modelData.hero_class == 1;
			}
		}
		public NormalAttributeData normalAttribute;
        public double attack
        {
            get
            {
                // The total adds physical and magical parts. FreshAttribute writes only the
                // physical parts directly, so any magical part arrives through the Add calls.
                return normalAttribute.phy_attack + normalAttribute.mag_attack;
            }
        }

        public double defence
        {
            get
            {
                return normalAttribute.pyh_def + normalAttribute.mag_def;
            }
        }

        public double hp
        {
            get
            {
                return normalAttribute.add_maxhp;
            }
        }
        public double mp
        {
            get
            {
                return normalAttribute.add_maxmp;
            }
        }

        public double shenfa
        {
            get
            {
                return normalAttribute.shenfa;
            }
        }

        public double neili
        {
            get
            {
                return normalAttribute.neili;
            }
        }

        public double jingu
        {
            get
            {
                return normalAttribute.jinggu;
            }
        }

        public double weaponFactor
        {
            get
            {
                return normalAttribute.weaponFactor;
            }
        }

        public double attack_speed
        {
            get
            {
                return normalAttribute.attack_speed;
            }
        }

        /// <summary>
        /// 本派绝技的加成属性
        /// </summary>
        private NormalAttributeData beAdvancedHeroStarAbilitysAttributeData
        {
            get
            {
                // Built fresh on each read: every star ability tied to this hero id that the
                // player has activated adds its ability model's attributes.
                NormalAttributeData result = new NormalAttributeData();
                List<DictHeroStarAbility.Model> abilitys = DictDataManager.Instance.dictHeroStarAbility.GetModelByAdvanceHeroId(instHero.heroId);
                foreach (var ability in abilitys)
                {
                    if (fullPlayer.IsHeroStarAbilityActive(ability))
                    {
                        DictAbility.Model abilityModel = DictDataManager.Instance.dictAbility.GetModel(ability.abilityId);
                        result.Add(abilityModel);
                    }
                    
                }
                return result;
            }
        }

        public Dictionary<string, GrowSkill> skillGSs = new Dictionary<string, GrowSkill>();
        /// <summary>
        /// Seven regular slots and three magic slots, indexed by equipPos; a null entry is an empty
        /// slot.
        /// </summary>
        public GrowEquip[] equipGEs = new GrowEquip[7];
		public GrowEquip[] magicGEs = new GrowEquip[3];

		//已经穿的装备组, key是groupId, value是数量, 统计之后,出现两件以上,重新计算属性
		private Dictionary<string,long> suitEquipCount = new Dictionary<string, long> ();

		public GrowHero(GrowFullPlayer parentPlayer,PBInstHero instHero)
		{
			fullPlayer = parentPlayer;
            this.instHero = instHero;
            // The player's own main hero gets a model assembled from the player's choices instead
            // of the plain table row.
            if (this.instHero.heroId == fullPlayer.instPlayer.mainHeroId)
            {
                ReSetModelData();
            }
            else
            {
                _modelData = DictDataManager.Instance.dictHeroHero.GetModel(instHero.heroId);
            }
		}

        private void ReSetModelData()
        {
            DictHeroHero.Model  newHeroModel = DictDataManager.Instance.dictHeroHero.GetModel(instHero.heroId);

            //为了确保clone出新的 防止修改到原表里的参数
            _modelData = newHeroModel.Clone();
            DictHeroHero.Model hero = _modelData;
            // The attribute and image rows are chosen by ids stored as player props, which are
            // read as long and narrowed to int.
            DictPlayerSelectHeroAttribute.Model attribute = DictDataManager.Instance.
                dictPlayerSelectHeroAttribute.GetModel((int)fullPlayer.GetLongPropValByPropEnum("player_select_hero_attribute_id"));

            DictPlayerSelectHeroImage.Model image = DictDataManager.Instance.dictPlayerSelectHeroImage.
                GetModel((int)fullPlayer.GetLongPropValByPropEnum("player_select_hero_image_id"));

            // The name comes from the player record, base stats and per-level growth come from the
            // attribute row, and the icon and resource come from the image row; other fields keep
            // the table values.
            hero.name = fullPlayer.growSimplePlayer.instPlayer.name;
            hero.attack = attribute.attack;
            hero.attack_lev = attribute.attack_lev;
            hero.defence = attribute.defence;
            hero.defence_lev = attribute.defence_lev;
            hero.hp = attribute.hp;
            hero.hp_lev = attribute.hp_lev;
            hero.mp = attribute.mp;
            hero.mp_lev = attribute.mp_lev;
            hero.shenfa = attribute.shenfa;
            hero.shenfa_lev = attribute.shenfa_lev;
            hero.jingu = attribute.jingu;
            hero.jingu_lev = attribute.jingu_lev;
            hero.neili = attribute.neili;
            hero.neili_lev = attribute.neili_lev;
            hero.hero_icon = image.hero_icon;
            hero.resoure_name = image.resoure_name;
        }


		public void Update(PBInstHero updateInstHero)
		{
			instHero = updateInstHero;
			// Attributes are recomputed right away so the derived values match the new level, star
			// and added points.
			FreshAttribute ();
		}

		//每次更新装备,重新布署属性
		public void FreshAttribute()
		{
			// Reset comes first so repeated calls do not pile up; the base values below are
			// assigned, and every later step adds on top of them.
			normalAttribute.Reset ();
			//设置基础属性
			normalAttribute.phy_attack = modelData.attack;
			normalAttribute.pyh_def = modelData.defence;
			normalAttribute.add_maxhp = modelData.hp;
			normalAttribute.add_maxmp = modelData.mp;
			normalAttribute.shenfa = modelData.shenfa;
			normalAttribute.jinggu = modelData.jingu;
			normalAttribute.neili = modelData.neili;
            normalAttribute.attack_speed = modelData.attack_speed;

            AddHeroLevAttribute ();
			AddHeroEquipAttribute ();
			AddHeroSkillAttribute ();
			AddHeroBeAdvanceAttribute ();
		}

		private void AddHeroLevAttribute()
		{
			// Growth applies from level 2 on. With attack 100, attack_lev 5 and level 3,
			// phy_attack becomes 100 + 5 * 2 = 110. Shenfa, jinggu and neili instead gain the
			// instance's flat added points.
			normalAttribute.phy_attack += modelData.attack_lev * (instHero.level - 1);
			normalAttribute.pyh_def += modelData.defence_lev * (instHero.level - 1);
			normalAttribute.add_maxhp += modelData.hp_lev * (instHero.level - 1);
			normalAttribute.add_maxmp += modelData.mp_lev * (instHero.level - 1);
			normalAttribute.shenfa += instHero.addShenfa;
			normalAttribute.jinggu += instHero.addJingu;
			normalAttribute.neili += instHero.addNeili;
		}

        //附加佳人技相关的属性
        private void AddHeroSkillAttribute()
        {
            foreach (var item in skillGSs)
            {
                
                // Each hero skill adds its own attribute data.
                normalAttribute.Add(item.Value.normalAttributeData);
            }
        }

		//取得全部装备属性相关数据
		private void AddHeroEquipAttribute()
		{
			for (int i = 0; i < equipGEs.Length; i++) 
			{
			    if (equipGEs [i] == null)
			        continue;
                
				// Each piece recomputes its own attributes before they are added, so the hero sums
				// current values.
				equipGEs [i].FreshAttribute ();
				AddHeroEquipAttribute (equipGEs [i]);
			}

			for (int i = 0; i < magicGEs.Length; i++) 
			{
                if (magicGEs [i] == null)
                    continue;
                
                magicGEs [i].FreshAttribute ();
				AddHeroEquipAttribute (magicGEs [i]);
			}
		}

		//设置一个装备相关的属性
		void AddHeroEquipAttribute(GrowEquip equips)
		{
			normalAttribute.Add(equips.normalAttribute);
		}

		//装备套装属性
		void AddEquipSuitAttribute()
		{
		}

        /// <summary>
        /// 附加派绝技属性 
        /// </summary>
		private void AddHeroBeAdvanceAttribute()
		{
            // Adds the sum of active star abilities, which is rebuilt on each call.
            normalAttribute.Add(beAdvancedHeroStarAbilitysAttributeData);
		}


		/// <summary>
		/// 一键更换装备
		/// </summary>
		/// <param name="equips">Equips.</param>
		/// <param name="EquipFun">Equip fun.</param>
		public void EquipEquipments(List<OneKeyEquip> equips, Action EquipFun)
		{
			// All slot changes go into one sync message, so the whole swap is sent as a single
			// request.
			CSSyncInstData sid = new CSSyncInstData();
			foreach(var e in equips)
			{
				GrowEquip oldGE = null;
				if(e.magic)
				{
					oldGE = magicGEs [e.equipPos];
				}
				else
				{
					oldGE = equipGEs [e.equipPos];
				}

				// The piece now in the slot is sent as a copy with heroUid -1, which marks it as
				// unequipped.
				if (oldGE != null) 
				{
					// Deep clones leave the local instances untouched. The slot arrays are not
					// changed here; only the request is sent.
					PBInstEquip oldequip = ProtoBuf.Serializer.DeepClone<PBInstEquip> (oldGE.instEquip);
					oldequip.heroUid = -1;
					sid.updateInstEquips.Add (oldequip);
				}

				PBInstEquip equip = ProtoBuf.Serializer.DeepClone<PBInstEquip> (e.newGE.instEquip);
				equip.heroUid = instHero.id;
				equip.equipPos = e.equipPos;
				// The magic flag is sent as 1 or 0.
				equip.magic = e.magic ? 1 : 0;
				sid.updateInstEquips.Add (equip);
			}
			// EquipFun runs only when the server reports success; on failure nothing is called.
			GrowNet.PushSyncInstData (sid, GrowNet.CSMessageType.one_key_equip_equips, delegate(bool bSuccess) 
				{
					if(bSuccess)
					{
					EquipFun ();
					}
				}, true);
		}

		public bool HasEquipEquip(string equipId)
		{
			// Checks the regular slots first, then the magic slots, by equipId, and returns true
			// on the first match.
			for (int i = 0; i < equipGEs.Length; i++) 
			{
				if(equipGEs[i]!=null && equipGEs [i].instEquip.equipId==equipId)
				{
					return true;
				}
			}
			for (int i = 0; i < magicGEs.Length; i++) 
			{
                if (magicGEs[i] != null && magicGEs[i].instEquip.equipId == equipId)
                {
                    return true;
				}
			}

			return false;
		}

		public GrowEquip GetEquipEquip(string equipId)
		{
			// Uses the same search order as HasEquipEquip and returns the first piece with that
			// equipId, or null.
			for (int i = 0; i < equipGEs.Length; i++) 
			{
				if(equipGEs[i]!=null && equipGEs [i].instEquip.equipId==equipId)
				{
					return equipGEs[i];
				}
			}
			for (int i = 0; i < magicGEs.Length; i++) 
			{
                if (magicGEs[i] != null && magicGEs[i].instEquip.equipId == equipId)
                {
                    return magicGEs[i];
                }
			}
			return null;
		}

		public GrowSkill GetHeroOrEquipSkill(string skillId)
		{
			// Hero skills are searched first, then skills on regular equipment, then skills on
			// magic equipment; the first match wins, and null means none matched.
			foreach(var item in skillGSs)
			{
				if (item.Value.modelData.id == skillId)
				{
					return item.Value;
				}
			}

			foreach(var e in equipGEs)
			{
				if(e==null)
				{
					continue;
				}
				var skill = e.GetEquipSkill (skillId);
                if (skill != null)
                {
                    return skill;
                }
			}

			foreach (var e in magicGEs)
			{
				if(e==null)
				{
					continue;
				}
				var skill = e.GetEquipSkill (skillId);
				if(skill!=null)
				{
					return skill;
				}
			}
			return null;
		}

		public List<GrowSkill> GetEquipSkills()
		{
			// Collects every skill of every equipped piece, regular slots before magic slots; hero
			// skills are not included.
			List<GrowSkill> skillgss = new List<GrowSkill> ();
			foreach(var e in equipGEs)
			{
				if(e==null)
				{
					continue;
				}
				skillgss.AddRange (e.skillGSs.Values);
			}

			foreach(var e in magicGEs)
			{
				if(e==null)
				{
					continue;
				}
				skillgss.AddRange (e.skillGSs.Values);
			}

			return skillgss;
		}

		public int GetHeroLevelUpNeedExp()
		{
			// Uses the level row for the current quality and level, and subtracts the exp already
			// held from that row's exp. With a row exp of 500 and 320 held, this returns 180.
			DictHeroHeroLev.Model nextLevelExpModel = DictDataManager.Instance.dictHeroHeroLev.GetModelByHeroQulityAndLevel(modelData.qulity,instHero.level);

			int alreadyExp = instHero.exp;

			return nextLevelExpModel.exp-alreadyExp;
		}

        /// <summary>
		/// 英雄进阶提示
		/// </summary>
		public bool qulityUpTip {
			get{
				return false;
		    }
		}

		/// <summary>
		/// 英雄升级提示
		/// </summary>
		public bool heroLevTip {
			get 
			{
				if(levelModel==null)
				{
					return false;
				}
				return false;
			}
		}

		/// <summary>
		/// 英雄突破
		/// </summary>
		public bool heroStarTip{
			get
			{
				// True only when the held star-up good count reaches starModel.suipian, coin
				// covers cost_coin, and starLev is below GrowFun.maxHeroStar. If the good is not
				// owned, it is false.
				GrowGood good = fullPlayer.GetGrowGood (modelData.star_up_good_id);
				if (good != null && good.instGood.goodNum >= starModel.suipian && fullPlayer.coin >= starModel.cost_coin&&instHero.starLev<GrowFun.maxHeroStar) 
				{
					return true;
				}
				return false;
			}
		}

		public bool heroSkillTip{
			get
			{
				foreach (var growSkill in skillGSs) 
				{
                    // True as soon as any hero skill can level up at the hero's current level.
                    bool bcan = growSkill.Value.CanLevelUp(instHero.level);
                    if (bcan)
                    {
                        return true;
                    }
                }
				return false;
			}
		}

		public bool heroPointTip{
			get{
				// True while there are unspent points.
				return instHero.savePoint > 0;
			}
		}

		public bool heroEquipTip
		{
			get{
				// True as soon as any slot of equipsTips or magicTips holds an equip; these arrays
				// mirror the 7 regular and 3 magic slots.
				for (int i = 0; i < equipsTips.Length; i++) 
				{
					if(equipsTips[i]!=null)
					{
						return true;
					}
				}
				for (int i = 0; i < magicTips.Length; i++) 
				{
					if(magicTips[i]!=null)
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// 需要根据装备提示信息寻找最佳装备
		/// </summary>
		public GrowEquip[] equipsTips = new GrowEquip[7];
		public GrowEquip[] magicTips = new GrowEquip[3];

		public bool heroTip{
			get
			{
				// Combined hint; it stops at the first flag that is true.
				return heroEquipTip || heroStarTip || heroLevTip || heroSkillTip || heroPointTip;
			}
		}

		/// <summary>
		/// 判断英雄是否可以被召唤
		/// </summary>
		/// <returns><c>true</c>, if summon was caned, <c>false</c> otherwise.</returns>
		/// <param name="heroId">Hero identifier.</param>
		public static bool CanSummon(string heroId)
		{
			// Static, so it reads the global player through GrowFun.Ins rather than any instance.
			// A missing good counts as 0; owning 8 against a summon cost of 10 returns false,
			// while owning 10 returns true.
			DictHeroHero.Model hero = DictDataManager.Instance.dictHeroHero.GetModel (heroId);
			GrowGood good = GrowFun.Ins.growFullPlayer.GetGrowGood (hero.star_up_good_id);

			int num = 0;
			if (good != null) 
			{
				num = good.instGood.goodNum;
			} 
			else 
			{
				num = 0;
			}
			if(num<hero.summon_cost_good_num)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// One slot change for EquipEquipments: the target slot index, whether it is a magic slot,
		/// and the piece to put there.
		/// </summary>
		public class OneKeyEquip
		{
			public int equipPos;
			public bool magic;
			public GrowEquip newGE;
		}
	}
}
