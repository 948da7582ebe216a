using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Battle.Input;
using Battle.Logic;
using Com.Communication;
using Grow;
using Xunit;

/// <summary>
/// Battles from shipped tables and a small hand-made player (GrowFun.Ins.InitInstData with an
/// SCBeginGame like the server's), target selection on a hand-made side, and task states.
/// </summary>
public class BattleTests
{
	static readonly object initLock = new object();
	static bool inited;

	/// <summary>
	/// Loads the tables once and starts a player with one hero in slot 0 (the first starting hero,
	/// with its skills), one prop row per player prop, at level 1.
	/// </summary>
	static GrowFullPlayer InitPlayer()
	{
		lock (initLock) {
			if (!inited) {
				DictDataManager.Instance.Init("Dict", null);
				inited = true;
			}
			GrowFun.Release();
			string heroId = DictDataManager.Instance.dictHeroHero.GetInistSelectHeros()[0].id;
			SCBeginGame sc = new SCBeginGame();
			sc.instPlayer = new PBInstPlayer { id = 1001, name = "test", level = 1, mainHeroId = heroId, heroArray = heroId,
				jingjieLev = 1, yueliLev = 1, chapterId = 1, unlockedchapterId = 1 };
			foreach (string prop in Enum.GetNames(typeof(DictPlayerPropEnum))) {
				if (prop != nameof(DictPlayerPropEnum.MAX_COUNT)) {
					sc.instPlayerProps.Add(new PBInstPlayerProp { id = sc.instPlayerProps.Count + 1, playerUid = 1001, propId = prop, propVal = string.Empty, dayliVal = string.Empty });
				}
			}
			sc.instPlayerProps.First(p => p.propId == "player_select_hero_attribute_id").totalCount = 1;
			sc.instPlayerProps.First(p => p.propId == "player_select_hero_image_id").totalCount = 1;
			sc.instHeros.Add(new PBInstHero { id = 1, playerUid = 1001, heroId = heroId, level = 1, starLev = 1 });
			foreach (DictHeroSkill.Model skill in DictDataManager.Instance.dictHeroHero.GerHeroSKillModels(heroId)) {
				sc.instSkills.Add(new PBInstSkill { id = sc.instSkills.Count + 1, heroUid = 1, skillId = skill.id, level = 1 });
			}
			GrowFun.Ins.InitInstData(sc);
			return GrowFun.Ins.growFullPlayer;
		}
	}

	static DictChapterCopy.Model FirstChapterCopy()
	{
		DictChapterChapter.Model chapter = DictDataManager.Instance.dictChapterChapter.GetSortChaptersByType(DictChapterTypeEnum.normal)[0];
		return DictDataManager.Instance.dictChapterCopy.GetModels(chapter.id)[0];
	}

	/// <summary>
	/// The battle as text, heroes named by side and slot (guids differ from battle to battle).
	/// </summary>
	static string Trace(BattleLogicExport export)
	{
		Func<long, string> name = guid => {
			BattleLogicHero h = export.logic.GetHeroByGUID(guid);
			return h == null ? "?" : (h.isPlayer ? "A" : "D") + h.pos;
		};
		StringBuilder sb = new StringBuilder();
		foreach (BattleLogicOneRoundExport round in export.roundExports) {
			foreach (BattleLogicOneSkillExport s in round.skillExports) {
				sb.Append(round.roundNum).Append(' ').Append(name(s.attackGUID)).Append(' ')
					.Append(s.skill != null ? s.skill.heroSkillID : "buff:" + s.buff.modelData.id);
				foreach (BattleLogicExportProp p in s.props) {
					sb.Append(' ').Append(p.propID).Append(':').Append(name(p.defenceGUID)).Append('=').Append(p.value).Append(p.isCrit ? "!" : "");
				}
				sb.AppendLine();
			}
		}
		sb.Append(export.isWin);
		return sb.ToString();
	}

	/// <summary>
	/// What ViewManager.CreateBattleData does.
	/// </summary>
	static BattleLogicExport Compute(RequestCopy request)
	{
		BattleInput input = new BattleInput();
		input.Init(request);
		BattleLogic logic = new BattleLogic();
		logic.Init(input);
		return logic.Process();
	}

	[Fact]
	public void ChapterCopyBattleHasWinnerRoundsAndReplays()
	{
		InitPlayer();
		RequestCopy request = new RequestCopy(FirstChapterCopy().id);

		BattleInput input = new BattleInput();
		input.Init(request);
		Assert.NotEmpty(input.attacks);
		Assert.NotEmpty(input.defences);
		Assert.Equal(input.attacks.Count, input.attackHeroIds.Count);

		BattleLogicExport export = Compute(request);
		BattleLogic logic = export.logic;
		Assert.True(logic.isOver);
		if (export.isWin) {
			Assert.All(logic.defences, d => Assert.True(d.IsDead));
		} else {
			Assert.True(logic.attacks.All(a => a.IsDead) || logic.RoundNum >= logic.MaxRound);
		}
		Assert.NotEmpty(export.roundExports);
		Assert.Contains(export.roundExports, r => r.skillExports.Any(s => s.skill != null && s.props.Count > 0));

		BattleLogicExport again = Compute(new RequestCopy(request.copyID));
		Assert.Equal(Trace(export), Trace(again));
	}

	static BattleLogicHero AddHero(BattleLogic logic, bool isPlayer, int pos, double hp, double attack)
	{
		InputHero input = new InputHero();
		input.modelData = new DictHeroHero.Model();
		input.Name = (isPlayer ? "A" : "D") + pos;
		input.pos = pos;
		input.inputAttribute.add_maxhp = 100;
		input.inputAttribute.phy_attack = attack;
		BattleLogicHero hero = new BattleLogicHero();
		hero.Init(logic, isPlayer, input);
		hero.hp = hp;
		(isPlayer ? logic.attacks : logic.defences).Add(hero);
		return hero;
	}

	[Fact]
	public void SelectManagerRules()
	{
		BattleLogic logic = new BattleLogic();
		logic.randomUtil = new RandomUtil();
		logic.randomUtil.SetSeed(7);
		BattleLogicHero source = AddHero(logic, true, 0, 100, 10);
		BattleLogicHero d1 = AddHero(logic, false, 1, 80, 30);
		BattleLogicHero d3 = AddHero(logic, false, 3, 40, 20);
		BattleLogicHero d4 = AddHero(logic, false, 4, 60, 5);
		BattleLogicHero d8 = AddHero(logic, false, 8, 90, 50);

		// lowest slot first; dead heroes and (on the side searched as enemy) cloaked ones are skipped
		Assert.Same(d1, SelectManager.GetFirstActor(source, false));
		d1.IsDead = true;
		Assert.Same(d3, SelectManager.GetFirstActor(source, false));
		d3.cloaking = 1;
		Assert.Same(d4, SelectManager.GetFirstActor(source, false));
		d3.cloaking = 0;

		// rows and columns come from pos: row = pos / 3, col = pos % 3
		Assert.Equal(new[] { d3, d4 }, SelectManager.GetActorsByRow(source, 1, false));
		Assert.Equal(new[] { d8 }, SelectManager.GetActorsByRow(source, 2, false));
		Assert.Equal(new[] { d4 }, SelectManager.GetActorsByCol(source, 1, false));
		Assert.Equal(new[] { d3, d4, d8 }, SelectManager.GetCampActors(source, false));

		// lowest hp / attack / hp share among the living
		Assert.Same(d3, SelectManager.GetMinHpActor(source, false));
		Assert.Same(d4, SelectManager.GetMinAttackActor(source, false));
		Assert.Same(d3, SelectManager.GetMinHPPercentActor(source, false));

		// random picks are distinct, living, and never the excluded hero
		List<BattleLogicHero> two = SelectManager.GetRandomNumActors(source, false, 2);
		Assert.Equal(2, two.Distinct().Count());
		Assert.DoesNotContain(d1, two);
		Assert.Equal(3, SelectManager.GetRandomNumActors(source, false, 5).Count);
		for (int i = 0; i < 10; i++) {
			Assert.NotSame(d3, SelectManager.GetRandomActorExclusive(source, false, d3));
		}

		// strategies through the hero: FRONT_ROW falls back to row 1 when row 0 is empty
		Assert.Equal(new[] { d3, d4 }, source.GetTargets(SelectTargetStrategy.FRONT_ROW, true));
		Assert.Equal(new[] { source }, source.GetTargets(SelectTargetStrategy.FIRST, false));
	}

	[Fact]
	public void TaskRealStateFollowsCondition()
	{
		GrowFullPlayer player = InitPlayer();
		player.instPlayer.level = 5;
		ConditionModel met = new ConditionModel("", "main", DictConst.ClassId_player, GrowConst.level, "", 5);
		ConditionModel unmet = new ConditionModel("", "main", DictConst.ClassId_player, GrowConst.level, "", 6);
		Assert.IsType<PlayerLevelCondition>(BaseCheckCondition.GetConditonObject(met));
		Assert.True(BaseCheckCondition.GetConditonObject(met).CheckCondition());
		Assert.False(BaseCheckCondition.GetConditonObject(unmet).CheckCondition());

		// a shipped task on the player level: real state "done, reward can be taken" once the level
		// is reached, "in progress" below it
		DictRewardTask.Model task = DictDataManager.Instance.dictRewardTask.getList()
			.FirstOrDefault(t => t.class_id == DictConst.ClassId_player && t.prop_id == GrowConst.level && t.obj_num > 1);
		Assert.NotNull(task);
		int order = DictDataManager.Instance.dictRewardTask.TaskDict[task.group].IndexOf(task);
		GrowTask growTask = new GrowTask(player, new PBInstTask { id = 1, taskGroup = task.group, taskOrder = order, state = (int)TaskState.cun_zai });

		player.instPlayer.level = task.obj_num;
		growTask.SetRealState();
		Assert.Equal((int)TaskState.wan_cheng_ke_hu_qu, growTask.GetRealState());

		player.instPlayer.level = task.obj_num - 1;
		growTask.SetRealState();
		Assert.Equal((int)TaskState.cun_zai, growTask.GetRealState());
	}
}
