using System;

/// <summary>
/// The attribute block of a hero, an equipment, a skill or a player level: a value type, so that
/// "before = x.normalAttribute; ...; after = x.normalAttribute; after.Des(before)" yields the change
/// without touching x. Fields are those of DictAbility.Model (the ability rows every Add reads);
/// CommonDataUtil.NormalAttributeToSB lists every double field by reflection, so only fields the
/// game reads are here. The battle input reads all of them (BattleLogicHero.Init).
/// </summary>
[Serializable]
public struct NormalAttributeData
{
	public double phy_attack;
	public double mag_attack;
	public double pyh_def;
	public double mag_def;
	public double add_maxhp;
	public double add_maxmp;
	public double attack_speed;
	public double shenfa;
	public double jinggu;
	public double neili;
	public double weaponFactor;
	public double xixue_factor;
	public double hit_radio;
	public double miss_radio;
	public double pofang_radio;
	public double crit_radio;
	public double crit_dmg_percent;
	public double unxuanyun;
	public double unjinggu;
	public double unhunshui;
	public double unfengyin;
	public double unjinfa;
	public double unmeihuo;

	public void Reset()
	{
		this = new NormalAttributeData();
	}

	/// <summary>
	/// Adds one ability row; a null row (missing id) adds nothing. The per-weapon factors of the
	/// row are not added: the block does not know the hero's weapon.
	/// </summary>
	public void Add(DictAbility.Model m)
	{
		if (m == null) {
			return;
		}
		phy_attack += m.phy_attack;
		mag_attack += m.mag_attack;
		pyh_def += m.pyh_def;
		mag_def += m.mag_def;
		add_maxhp += m.add_maxhp;
		add_maxmp += m.add_maxmp;
		attack_speed += m.attack_speed;
		shenfa += m.shenfa;
		jinggu += m.jinggu;
		neili += m.neili;
		xixue_factor += m.xixue_factor;
		hit_radio += m.hit_radio;
		miss_radio += m.miss_radio;
		pofang_radio += m.pofang_radio;
		crit_radio += m.crit_radio;
		crit_dmg_percent += m.crit_dmg_percent;
		unxuanyun += m.unxuanyun;
		unjinggu += m.unjinggu;
		unhunshui += m.unhunshui;
		unfengyin += m.unfengyin;
		unjinfa += m.unjinfa;
		unmeihuo += m.unmeihuo;
	}

	/// <summary>
	/// Adds the base values of an equipment row (level and star growth are added by GrowEquip).
	/// </summary>
	public void Add(DictEquipEquip.Model m)
	{
		if (m == null) {
			return;
		}
		phy_attack += m.phy_attack;
		mag_attack += m.mag_attack;
		pyh_def += m.pyh_def;
		mag_def += m.mag_def;
		add_maxhp += m.add_maxhp;
		add_maxmp += m.add_maxmp;
		attack_speed += m.attack_speed;
		shenfa += m.shenfa;
		jinggu += m.jinggu;
		neili += m.neili;
		weaponFactor += m.weapon_facor;
		xixue_factor += m.xixue_factor;
		hit_radio += m.hit_radio;
		miss_radio += m.miss_radio;
		pofang_radio += m.pofang_radio;
		crit_radio += m.crit_radio;
		crit_dmg_percent += m.crit_dmg_percent;
		unxuanyun += m.unxuanyun;
		unjinggu += m.unjinggu;
		unhunshui += m.unhunshui;
		unfengyin += m.unfengyin;
		unjinfa += m.unjinfa;
		unmeihuo += m.unmeihuo;
	}

	public void Add(NormalAttributeData o)
	{
		Combine(ref o, 1);
	}

	/// <summary>
	/// Subtracts another block field by field, leaving the difference this - o.
	/// </summary>
	public void Des(NormalAttributeData o)
	{
		Combine(ref o, -1);
	}

	void Combine(ref NormalAttributeData o, double sign)
	{
		phy_attack += sign * o.phy_attack;
		mag_attack += sign * o.mag_attack;
		pyh_def += sign * o.pyh_def;
		mag_def += sign * o.mag_def;
		add_maxhp += sign * o.add_maxhp;
		add_maxmp += sign * o.add_maxmp;
		attack_speed += sign * o.attack_speed;
		shenfa += sign * o.shenfa;
		jinggu += sign * o.jinggu;
		neili += sign * o.neili;
		weaponFactor += sign * o.weaponFactor;
		xixue_factor += sign * o.xixue_factor;
		hit_radio += sign * o.hit_radio;
		miss_radio += sign * o.miss_radio;
		pofang_radio += sign * o.pofang_radio;
		crit_radio += sign * o.crit_radio;
		crit_dmg_percent += sign * o.crit_dmg_percent;
		unxuanyun += sign * o.unxuanyun;
		unjinggu += sign * o.unjinggu;
		unhunshui += sign * o.unhunshui;
		unfengyin += sign * o.unfengyin;
		unjinfa += sign * o.unjinfa;
		unmeihuo += sign * o.unmeihuo;
	}
}
