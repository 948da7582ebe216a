/*
 * The cave's other retreats (J26): dazuo, fuqin, yinshi and liandan, started from their hub buttons once learned, and
 * the refusal of one not learned. The books are taken as learned by a sync (the canwu path is J26's first test).
 */
using System.Linq;
using Com.Communication;
using Grow;
using Xunit;

public partial class SectJobTests
{
	/// <summary>Sends the learned-book list (as ended comprehensions would leave it).</summary>
	void Learn(string ids)
	{
		CSSyncInstData data = new CSSyncInstData();
		GrowNet.SetPlayerStringPropVal(data, "dongfu_had_canwu_ids", ids);
		Sync(data);
	}

	[Fact]
	public void J26_EachOtherRetreatCostsXiuweiShowsItsYieldAndPaysTheDreamedYears()
	{
		game.EnterHub("sect-j26-types");
		int errors = game.exceptions.Count;
		Give(ud => { ud.AddPlayerPropVal("ruby", 200); ud.AddPlayerPropVal("xiuwei_val", 140); });
		Learn("#df-dazuo#df-fuqin#df-yinshi#df-liandan");
		MainDongFuSubPage cave = Cave();
		var buttons = new[] { ("dazuo", cave.dazuoBtn), ("fuqin", cave.fuqingBtn), ("yinshi", cave.yinshiBtn), ("liandan", cave.liandanBtn) };
		foreach (var (type, button) in buttons)
		{
			DictPlayerDongfuCanwu.Model model = DictDataManager.Instance.dictPlayerDongfuCanwu.getListByCanwuType(type).Single();
			long xiuwei = Prop("xiuwei_val");
			long ruby = Prop("ruby");
			Click(button);
			Click(Item<DongFuCanWuItem>(Open<DongFuCanWuPage>(), i => i.canwuBtn.activeSelf).canwuBtn);
			Assert.True(Wait(() => PropText("dongfu_canwu_info").EndsWith("#" + type)), type);
			Assert.StartsWith(model.id + "#", PropText("dongfu_canwu_info"));
			Assert.Equal(xiuwei - model.cost_xiuwei_val, Prop("xiuwei_val"));

			Click(cave.rumengBtn);
			Answer(true);
			Assert.True(Wait(() => Prop("ruby") == ruby - 50));
			string name = CommonDataUtil.DropToName(model.classId, model.porpId, model.objId);
			Assert.Equal((model.num / model.workpiece_ratio).ToString(), Item<DongFuProduceItem>(Hub, i => i.itemName.text == name).produceNum.text);
			Assert.Contains("已闭关2载", cave.biguanTime.text);

			long had = Player.GetGrowNum(model.classId, model.porpId, model.objId);
			Click(cave.quxiaoBiguanBtn);
			Answer(true);
			Assert.True(Wait(() => PropText("dongfu_canwu_info") == string.Empty), type);
			long perYear = model.num / model.workpiece_ratio;
			Assert.InRange(Player.GetGrowNum(model.classId, model.porpId, model.objId) - had, 2 * perYear, 3 * perYear - 1);
		}
		// liandan yields the cave's pill
		Assert.Equal(24, Player.GetGrowGood("dongfu_danyao1").instGood.goodNum);
		Assert.Equal(errors, game.exceptions.Count);
	}

	[Fact]
	public void J26_ALearnedFuqinLightsItsRedDot()
	{
		game.EnterHub("sect-j26-fuqin");
		Learn("#df-fuqin");
		game.Frames(11);                              // the cave tips are fresh every 10 s
		MainDongFuSubPage cave = Cave();
		Assert.True(cave.fuqingBtn.redTip.activeSelf);
		Assert.False(cave.dazuoBtn.redTip.activeSelf);
	}

	[Fact]
	public void J26_ARetreatNotLearnedOffersNoButtonAndIsRefused()
	{
		game.EnterHub("sect-j26-refuse");
		Give(ud => { ud.AddPlayerPropVal("xiuwei_val", 100); ud.Add("good", string.Empty, "117", 1); });
		Click(Cave().yinshiBtn);
		DongFuCanWuItem item = Item<DongFuCanWuItem>(Open<DongFuCanWuPage>(), i => i.gameObject.activeSelf);
		Assert.False(item.canwuBtn.activeSelf);
		Assert.Equal("可前往领悟", item.canwuState.text);   // the book is in the bag

		bool started = false;
		GrowFun.Ins.dongfuTip.StartBiguanNew("yinshi", "df-yinshi", () => started = true);
		game.Frames(0.5f);
		Assert.False(started);
		Assert.Equal(string.Empty, PropText("dongfu_canwu_info"));
		Assert.Equal(100, Prop("xiuwei_val"));
	}
}
