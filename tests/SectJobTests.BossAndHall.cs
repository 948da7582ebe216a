/*
 * Sect jobs J31/J32 beyond SectJobTests.cs: the sect master boss's damage-reward claim (20051) and bought attempt
 * (20053, VIP-capped), and the sect hall's forbidden-ground battle and duty pay.
 */
using System.Linq;
using Com.Communication;
using Grow;
using MILAREL.UI;
using ProtoBuf;
using Xunit;

public partial class SectJobTests
{
	/// <summary>Sends the player's heroes at that level (as level-ups would).</summary>
	void SetHeroLevel(int level)
	{
		CSSyncInstData data = new CSSyncInstData();
		foreach (GrowHero hero in Player.heros.Values)
		{
			PBInstHero inst = Serializer.DeepClone(hero.instHero);
			inst.level = level;
			data.updateInstHeros.Add(inst);
		}
		Sync(data);
	}

	static PBInstMenpaiBossDateRank MyBossRank()
	{
		return GrowFun.Ins.menpaiBoss.rankData?.Select(r => r.pbInstMenpaiBossDateRank).FirstOrDefault(r => r.pid == Player.instPlayer.id);
	}

	/// <summary>The boss page from the hub's sect button (its own data pulled by 20044).</summary>
	MenPaiZhangMenBossPage OpenBoss()
	{
		Click(Hub.funBtn);
		Click(Sub<MainFunSubPage>().menpaiBtn);
		Click(Open<MenPaiPage>().menpaizhengbaBtn);
		MenPaiZhangMenBossPage boss = Open<MenPaiZhangMenBossPage>();
		Assert.True(Wait(() => GrowFun.Ins.menpaiBoss.selfData != null && (boss.battleBtn.gameObject.activeSelf || boss.resetCoolDownBtn.gameObject.activeSelf)));
		return boss;
	}

	/// <summary>Clears the cool-down for ruby when it runs (the ruby is given first).</summary>
	void ResetCoolDown(MenPaiZhangMenBossPage boss)
	{
		if (!boss.resetCoolDownBtn.gameObject.activeSelf)
			return;
		Give(ud => ud.AddPlayerPropVal("ruby", GrowFun.menpaiBossResetCoolDownCostRuby));
		Click(boss.resetCoolDownBtn);
		Answer(true);
		Assert.True(Wait(() => boss.battleBtn.gameObject.activeSelf));
	}

	/// <summary>Fights the boss (stopping a running secret realm) and waits for the battle count the server answers.</summary>
	void FightBoss(MenPaiZhangMenBossPage boss, int battleNum)
	{
		Click(boss.battleBtn);
		if (UIBoxManager.Instance.GetComponentsInChildren<UIMessageBox>().Length > 0)
			Answer(true);
		Assert.True(Wait(() => MyBossRank() != null && MyBossRank().battleNum == battleNum), game.Show());
	}

	[Fact]
	public void J32_DamageRewardOfAReachedTierIsClaimedAndSentByMail()
	{
		game.EnterHub("sect-j32-reward");
		JoinQingyun();
		SetHeroLevel(20);
		Click(Open<MenPaiPage>().menpaizhengbaBtn);
		FightBoss(Open<MenPaiZhangMenBossPage>(), 1);
		MenPaiZhangMenBossPage boss = OpenBoss();
		double percent = GrowFun.Ins.menpaiBoss.dmgPercent;
		Assert.InRange(percent, 0.01, 0.05);   // level-20 heroes pass the first tier only

		Click(boss.damageRewardBtn);
		MenPaiBossDamageRewardPage page = Open<MenPaiBossDamageRewardPage>();
		// a tier's button shows only when the damage share passed it
		foreach (MenPaiBossDamageRewardItem item in page.GetComponentsInChildren<MenPaiBossDamageRewardItem>())
		{
			double tier = double.Parse(item.rank.text.Split("达到")[1].Split("可")[0]);
			Assert.Equal(percent > tier, item.button.activeSelf);
		}
		MenPaiBossDamageRewardItem first = Item<MenPaiBossDamageRewardItem>(page, i => i.rank.text.Contains("达到0.01可"));
		int mails = Player.mails.Count;
		Click(first.button);
		Assert.True(Wait(() => GrowFun.Ins.menpaiBoss.damageRewardGetInfo.Contains(1)));
		Assert.Contains("获取成功，请前往邮箱领取即可", game.Show());
		Assert.True(first.hadDone.activeSelf && !first.button.activeSelf);
		Assert.True(Wait(() => Player.mails.Count == mails + 1));
	}

	[Fact]
	public void J32_AfterFiveBattlesAnAttemptIsBoughtForRubyAndVip0BuysOnlyOne()
	{
		game.EnterHub("sect-j32-buy");
		JoinQingyun();
		Click(Open<MenPaiPage>().menpaizhengbaBtn);
		FightBoss(Open<MenPaiZhangMenBossPage>(), 1);
		MenPaiZhangMenBossPage boss = null;
		for (int n = 2; n <= 5; n++)
		{
			boss = OpenBoss();
			ResetCoolDown(boss);
			FightBoss(boss, n);
		}
		boss = OpenBoss();
		ResetCoolDown(boss);
		Assert.Equal("剩余挑战次数：5/5", boss.remaindNum.text);

		// no ruby: the server refuses the purchase
		Assert.Equal(0, Prop("ruby"));
		Click(boss.battleBtn);
		Answer(true);
		game.Frames(1);
		Assert.Equal(0, GrowFun.Ins.menpaiBoss.buyCount);

		Give(ud => ud.AddPlayerPropVal("ruby", GrowFun.worldBossBuyCountRuby));
		Click(boss.battleBtn);
		Answer(true);
		Assert.True(Wait(() => GrowFun.Ins.menpaiBoss.buyCount == 1));
		Assert.Equal(0, Prop("ruby"));
		Assert.Equal("剩余挑战次数：5/6", boss.remaindNum.text);
		FightBoss(boss, 6);

		// VIP 0 allows one purchase (buy_menpai_boss_count 1)
		boss = OpenBoss();
		ResetCoolDown(boss);
		Click(boss.battleBtn);
		Answer(true);
		Assert.Contains("捐献等级不够，无法继续购买", game.Show());
		Assert.Equal(1, GrowFun.Ins.menpaiBoss.buyCount);
	}

	[Fact]
	public void J31_ForbiddenGroundBattlesInTheSecretRealmAndPaysContribution()
	{
		game.EnterHub("sect-j31-jindi");
		MenPaiPage page = JoinQingyun();
		SetLevel(5);
		SetHeroLevel(60);
		long gongxian = Player.growMenPai.menpai_gongxian;
		Click(page.menpaijingdiBtn);
		Answer(true);
		MainMiJingSubPage mijing = Sub<MainMiJingSubPage>();
		Assert.True(game.WaitFor(() => mijing.resultObject.activeSelf, 60), game.Show());
		Assert.Equal("战斗胜利-青云禁地", mijing.resultDescText.text);
		Assert.True(Wait(() => Player.growMenPai.menpai_gongxian == gongxian + 50));
	}

	[Fact]
	public void J31_DutyPaysItsContributionPerGameYearWhenTheHallOpens()
	{
		game.EnterHub("sect-j31-duty");
		// the sect task tab's duty task opens the hall by its "go"
		Click(JoinQingyun().menpairenwu);
		Click(Item<TaskItem>(Open<TaskPage>(), i => i.growTask.modelData.id == "task-s-4").btn);
		MenPaiShiwuPage hall = Open<MenPaiShiwuPage>();
		Click(Item<MenPaiShiwuItem>(hall, i => i.shiwuId == "shiwu-1").boxArea);
		Answer(true);
		Assert.True(Wait(() => PropText("menpai_shiwu_id") == "shiwu-1"));
		long start = Prop("menpai_shiwu_start_time");
		Assert.InRange(start, Player.growSimplePlayer.xiuzhenDays - 1, Player.growSimplePlayer.xiuzhenDays);
		UIPageManager.Instance.ClosePagesRetainBottom();

		// a dreamed year later the hall pays 365 contribution a year and restarts the duty
		Give(ud => ud.AddPlayerPropVal("dongfu_player_rumeng_year", 1));
		long gongxian = Player.growMenPai.menpai_gongxian;
		Click(Hub.funBtn);
		Click(Sub<MainFunSubPage>().menpaiBtn);
		MenPaiPage page = Open<MenPaiPage>();
		Assert.True(Wait(() => Player.growMenPai.menpai_gongxian >= gongxian + 365), game.Show());
		Assert.InRange(Player.growMenPai.menpai_gongxian, gongxian + 365, gongxian + 370);
		Assert.True(Wait(() => Prop("menpai_shiwu_start_time") >= start + 365));
		Assert.Equal("门派贡献：" + Player.growMenPai.menpai_gongxian, page.wodegongxian.text);
	}
}
