/*
 * Owns one instance of every data table. Init loads them all from one folder, counts the tables'
 * finished callbacks and, when the last is in, marks the data as ready and calls the caller back.
 * The readers work synchronously, so Init returns with every table loaded.
 */
using System;

/// <summary>
/// Every table is a field created with the manager and stays empty until Init calls its Load;
/// Instance hands out one shared manager.
/// </summary>
public class DictDataManager
{
	static DictDataManager s_instance;

	public static DictDataManager Instance
	{
		get
		{
			// Created on first read.
			if (s_instance == null)
			{
				s_instance = new DictDataManager();
			}
			return s_instance;
		}
	}

	/// <summary>
	/// Drops the tables; the next Instance starts empty.
	/// </summary>
	public static void Release()
	{
		// Code still holding the old instance keeps its tables; only later reads of Instance get a
		// fresh, unloaded one.
		s_instance = null;
	}

	/// <summary>
	/// True once every table has called back.
	/// </summary>
	public bool IsDictDataInited;

	/// <summary>
	/// Each table field needs a matching Load entry in Init's array, or it is never filled and is
	/// not counted toward readiness.
	/// </summary>
	public DictAbility dictAbility = new DictAbility();
	public DictChapterChapter dictChapterChapter = new DictChapterChapter();
	public DictChapterCopy dictChapterCopy = new DictChapterCopy();
	public DictChapterCopyDrop dictChapterCopyDrop = new DictChapterCopyDrop();
	public DictChapterEnemy dictChapterEnemy = new DictChapterEnemy();
	public DictChapterPataDiff dictChapterPataDiff = new DictChapterPataDiff();
	public DictChapterPataGroup dictChapterPataGroup = new DictChapterPataGroup();
	public DictChapterScene dictChapterScene = new DictChapterScene();
	public DictEquipEquip dictEquipEquip = new DictEquipEquip();
	public DictEquipEquipCbaCost dictEquipEquipCbaCost = new DictEquipEquipCbaCost();
	public DictEquipEquipSkill dictEquipEquipSkill = new DictEquipEquipSkill();
	public DictEquipEquipStar dictEquipEquipStar = new DictEquipEquipStar();
	public DictEquipSuitEquipAblity dictEquipSuitEquipAblity = new DictEquipSuitEquipAblity();
	public DictEquipWeaponType dictEquipWeaponType = new DictEquipWeaponType();
	public DictGood dictGood = new DictGood();
	public DictGoodBaoxiang dictGoodBaoxiang = new DictGoodBaoxiang();
	public DictGuideCondition dictGuideCondition = new DictGuideCondition();
	public DictGuideStep dictGuideStep = new DictGuideStep();
	public DictGuideUnit dictGuideUnit = new DictGuideUnit();
	public DictHeroBuff dictHeroBuff = new DictHeroBuff();
	public DictHeroExportProp dictHeroExportProp = new DictHeroExportProp();
	public DictHeroHero dictHeroHero = new DictHeroHero();
	public DictHeroHeroLev dictHeroHeroLev = new DictHeroHeroLev();
	public DictHeroHeroSay dictHeroHeroSay = new DictHeroHeroSay();
	public DictHeroHeroStar dictHeroHeroStar = new DictHeroHeroStar();
	public DictHeroHeroType dictHeroHeroType = new DictHeroHeroType();
	public DictHeroSkill dictHeroSkill = new DictHeroSkill();
	public DictHeroSkillCalculate dictHeroSkillCalculate = new DictHeroSkillCalculate();
	public DictHeroSkillLev dictHeroSkillLev = new DictHeroSkillLev();
	public DictHeroStarAbility dictHeroStarAbility = new DictHeroStarAbility();
	public DictHeroZhaomuDropGood dictHeroZhaomuDropGood = new DictHeroZhaomuDropGood();
	public DictHeroZhaomuDropHero dictHeroZhaomuDropHero = new DictHeroZhaomuDropHero();
	public DictMenpaiboss dictMenpaiboss = new DictMenpaiboss();
	public DictMenpaibossDamageReward dictMenpaibossDamageReward = new DictMenpaibossDamageReward();
	public DictMenpaibossRankReward dictMenpaibossRankReward = new DictMenpaibossRankReward();
	public DictMenpaiMenpaiCheckData dictMenpaiMenpaiCheckData = new DictMenpaiMenpaiCheckData();
	public DictMenpaiMenpaiData dictMenpaiMenpaiData = new DictMenpaiMenpaiData();
	public DictMenpaiMenpaiDiweiData dictMenpaiMenpaiDiweiData = new DictMenpaiMenpaiDiweiData();
	public DictMenpaiMenpaiShiwu dictMenpaiMenpaiShiwu = new DictMenpaiMenpaiShiwu();
	public DictNameFamily dictNameFamily = new DictNameFamily();
	public DictNameLast dictNameLast = new DictNameLast();
	public DictPlayerChenghao dictPlayerChenghao = new DictPlayerChenghao();
	public DictPlayerDongfuCanwu dictPlayerDongfuCanwu = new DictPlayerDongfuCanwu();
	public DictPlayerLevel dictPlayerLevel = new DictPlayerLevel();
	public DictPlayerProp dictPlayerProp = new DictPlayerProp();
	public DictPlayerSelectHeroAttribute dictPlayerSelectHeroAttribute = new DictPlayerSelectHeroAttribute();
	public DictPlayerSelectHeroImage dictPlayerSelectHeroImage = new DictPlayerSelectHeroImage();
	public DictPlayerSelectHeroJiyuan dictPlayerSelectHeroJiyuan = new DictPlayerSelectHeroJiyuan();
	public DictPlayerShuangxiu dictPlayerShuangxiu = new DictPlayerShuangxiu();
	public DictPlayerXiuweiLev dictPlayerXiuweiLev = new DictPlayerXiuweiLev();
	public DictPlayerYueliLevel dictPlayerYueliLevel = new DictPlayerYueliLevel();
	public DictRecharge dictRecharge = new DictRecharge();
	public DictRechargeBuyCoin dictRechargeBuyCoin = new DictRechargeBuyCoin();
	public DictRechargeVip dictRechargeVip = new DictRechargeVip();
	public DictRenwuStory dictRenwuStory = new DictRenwuStory();
	public DictReward dictReward = new DictReward();
	public DictRewardPvp dictRewardPvp = new DictRewardPvp();
	public DictRewardSign dictRewardSign = new DictRewardSign();
	public DictRewardTask dictRewardTask = new DictRewardTask();
	public DictShopNormal dictShopNormal = new DictShopNormal();
	public DictShopType dictShopType = new DictShopType();
	public DictShopTypeFreshCost dictShopTypeFreshCost = new DictShopTypeFreshCost();
	public DictSystemConfig dictSystemConfig = new DictSystemConfig();
	public DictSystemLanguage dictSystemLanguage = new DictSystemLanguage();
	public DictSystemModule dictSystemModule = new DictSystemModule();
	public DictSystemPushMessage dictSystemPushMessage = new DictSystemPushMessage();
	public DictSystemQuestion dictSystemQuestion = new DictSystemQuestion();
	public DictSystemRollTip dictSystemRollTip = new DictSystemRollTip();
	public DictSystemUiAutoLoad dictSystemUiAutoLoad = new DictSystemUiAutoLoad();

	/// <summary>
	/// m_loadCount counts callbacks during the current Init; m_tableCount is how many loads Init
	/// starts.
	/// </summary>
	int m_loadCount;
	int m_tableCount;
	Action m_finishedCallBack;

	/// <summary>
	/// Loads every table from path (relative to the game folder, e.g. "Dict"), then calls
	/// callBack (which may be null).
	/// </summary>
	public void Init(string path, Action callBack)
	{
		// Cleared first, so that during a repeated Init the flag reads false until every table has
		// reported again.
		IsDictDataInited = false;
		// A null callback is allowed; OnTableLoaded checks for it.
		m_finishedCallBack = callBack;
		m_loadCount = 0;
		// One delegate is shared by all tables; it gets only the file name, so the tables are
		// counted, not told apart.
		DictString_LoadFinishedCallBack onLoaded = OnTableLoaded;
		// The bound Load methods of every table field, in one array so the count below follows its
		// length. Adding a table takes a field plus an entry here, with no separate count to
		// update.
		Action<string, DictString_LoadFinishedCallBack>[] loads =
		{
			dictAbility.Load,
			dictChapterChapter.Load,
			dictChapterCopy.Load,
			dictChapterCopyDrop.Load,
			dictChapterEnemy.Load,
			dictChapterPataDiff.Load,
			dictChapterPataGroup.Load,
			dictChapterScene.Load,
			dictEquipEquip.Load,
			dictEquipEquipCbaCost.Load,
			dictEquipEquipSkill.Load,
			dictEquipEquipStar.Load,
			dictEquipSuitEquipAblity.Load,
			dictEquipWeaponType.Load,
			dictGood.Load,
			dictGoodBaoxiang.Load,
			dictGuideCondition.Load,
			dictGuideStep.Load,
			dictGuideUnit.Load,
			dictHeroBuff.Load,
			dictHeroExportProp.Load,
			dictHeroHero.Load,
			dictHeroHeroLev.Load,
			dictHeroHeroSay.Load,
			dictHeroHeroStar.Load,
			dictHeroHeroType.Load,
			dictHeroSkill.Load,
			dictHeroSkillCalculate.Load,
			dictHeroSkillLev.Load,
			dictHeroStarAbility.Load,
			dictHeroZhaomuDropGood.Load,
			dictHeroZhaomuDropHero.Load,
			dictMenpaiboss.Load,
			dictMenpaibossDamageReward.Load,
			dictMenpaibossRankReward.Load,
			dictMenpaiMenpaiCheckData.Load,
			dictMenpaiMenpaiData.Load,
			dictMenpaiMenpaiDiweiData.Load,
			dictMenpaiMenpaiShiwu.Load,
			dictNameFamily.Load,
			dictNameLast.Load,
			dictPlayerChenghao.Load,
			dictPlayerDongfuCanwu.Load,
			dictPlayerLevel.Load,
			dictPlayerProp.Load,
			dictPlayerSelectHeroAttribute.Load,
			dictPlayerSelectHeroImage.Load,
			dictPlayerSelectHeroJiyuan.Load,
			dictPlayerShuangxiu.Load,
			dictPlayerXiuweiLev.Load,
			dictPlayerYueliLevel.Load,
			dictRecharge.Load,
			dictRechargeBuyCoin.Load,
			dictRechargeVip.Load,
			dictRenwuStory.Load,
			dictReward.Load,
			dictRewardPvp.Load,
			dictRewardSign.Load,
			dictRewardTask.Load,
			dictShopNormal.Load,
			dictShopType.Load,
			dictShopTypeFreshCost.Load,
			dictSystemConfig.Load,
			dictSystemLanguage.Load,
			dictSystemModule.Load,
			dictSystemPushMessage.Load,
			dictSystemQuestion.Load,
			dictSystemRollTip.Load,
			dictSystemUiAutoLoad.Load,
		};
		// Set before any load runs: a table that calls back inside its own Load would otherwise be
		// compared against the previous count.
		m_tableCount = loads.Length;
		// An exception thrown by one load ends this loop, so the tables after it are not loaded
		// and the flag stays false.
		foreach (Action<string, DictString_LoadFinishedCallBack> load in loads)
		{
			// Each table appends its own file name to path, adding a "/" if path lacks one.
			load(path, onLoaded);
		}
	}

	void OnTableLoaded(string fileName)
	{
		// Counts calls, not distinct tables: a table that called back twice would count twice, and
		// one whose parse never reaches its callback leaves the count short, so IsDictDataInited
		// stays false.
		m_loadCount++;
		// For example, with 69 tables, calls 1 through 68 return here and the 69th goes on to mark
		// the data ready.
		if (m_loadCount < m_tableCount)
		{
			return;
		}
		// Set before the callback, so the caller already sees the data as ready inside it.
		IsDictDataInited = true;
		if (m_finishedCallBack != null)
		{
			m_finishedCallBack();
		}
	}
}
