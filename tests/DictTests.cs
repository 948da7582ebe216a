// Tests of the data tables: the shipped files load, and the lookups with rules behave.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

/// <summary>
/// In collection "DictDataManager": these tests replace the shared DictDataManager.Instance.
/// </summary>
[Collection("DictDataManager")]
public class DictTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test gets its own empty folder
	/// under the temp path.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "dicttest-" + Guid.NewGuid().ToString("N"));

	public DictTests()
	{
		Directory.CreateDirectory(dir);
		// Releasing the shared DictDataManager here makes the next Instance access build a fresh
		// one, so tables loaded by earlier tests don't leak in.
		DictDataManager.Release();
	}

	public void Dispose()
	{
		// Released again so later tests never see the tables this test loaded from the temp
		// folder, which is deleted next.
		DictDataManager.Release();
		Directory.Delete(dir, true);
	}

	/// <summary>
	/// Writes a table whose columns are the Model's fields; each row gives "column=value" cells,
	/// the others stay empty.
	/// </summary>
	void WriteTable<TModel>(string fileName, params string[][] rows)
	{
		// The header row lists the Model's public field names, tab-separated, in the order
		// reflection returns them.
		string[] columns = typeof(TModel).GetFields().Select(f => f.Name).ToArray();
		List<string> lines = new List<string> { string.Join("\t", columns) };
		foreach (string[] row in rows)
		{
			// A cell splits at its first '=', so "val=a=b" gives column "val" and value "a=b".
			// Naming the same column twice in one row makes ToDictionary throw.
			Dictionary<string, string> cells = row.ToDictionary(c => c.Split('=')[0], c => c.Substring(c.IndexOf('=') + 1));
			// Columns a row leaves out are written as empty strings, so every line keeps the same
			// number of tab fields as the header.
			lines.Add(string.Join("\t", columns.Select(c => cells.TryGetValue(c, out string v) ? v : "")));
		}
		File.WriteAllLines(Path.Combine(dir, fileName), lines);
	}

	/// <summary>
	/// Just gathers the cells into one row array, so calls to WriteTable read as a list of rows.
	/// </summary>
	static string[] R(params string[] cells) => cells;

	[Fact]
	public void ShippedTablesLoadAndNoneIsEmpty()
	{
		bool called = false;
		// The assert right after this expects Init to have run the callback before it returns.
		DictDataManager.Instance.Init("Dict", () => called = true);
		Assert.True(called);
		Assert.True(DictDataManager.Instance.IsDictDataInited);
		List<string> empty = new List<string>();
		// Every public field named "dict..." is treated as a table with a parameterless getList.
		// The loop collects all the empty ones so one failure names them all.
		foreach (FieldInfo field in typeof(DictDataManager).GetFields().Where(f => f.Name.StartsWith("dict")))
		{
			object table = field.GetValue(DictDataManager.Instance);
			IList list = (IList)field.FieldType.GetMethod("getList").Invoke(table, null);
			if (list == null || list.Count == 0)
			{
				empty.Add(field.Name);
			}
		}
		Assert.Empty(empty);
	}

	[Fact]
	public void DuplicateIdIsSkipped()
	{
		// Two rows share the id maxHeroLevel. The first one (60) must be kept and the second
		// dropped, leaving 2 models.
		WriteTable<DictSystemConfig.Model>("dict_system_config.txt",
			R("id=maxHeroLevel", "val=60"), R("id=maxHeroLevel", "val=99"), R("id=maxEquipStar", "val=5"));
		DictSystemConfig table = new DictSystemConfig();
		table.Load(dir, null);
		Assert.Equal(2, table.getList().Count);
		Assert.Equal("60", table.GetModel("maxHeroLevel").val);
	}

	[Fact]
	public void InistSelectHerosAreTheMarkedOnesInFileOrder()
	{
		WriteTable<DictHeroHero.Model>("dict_hero_hero.txt",
			R("id=hero-1", "hero_class=2", "is_inist_select=1"),
			R("id=hero-2", "hero_class=2"),
			R("id=girl-1", "hero_class=1"),
			R("id=hero-3", "hero_class=2", "is_inist_select=1"));
		DictHeroHero table = new DictHeroHero();
		table.Load(dir, null);
		Assert.Equal(new[] { "hero-1", "hero-3" }, table.GetInistSelectHeros().Select(m => m.id));
	}

	[Fact]
	public void ChaptersSortByTypeAndScene()
	{
		// The rows are out of order on purpose. Chapter 500 shares map s1 but is not normal, so
		// the scene lookup leaves it out.
		WriteTable<DictChapterChapter.Model>("dict_chapter_chapter.txt",
			R("id=3", "chapter_type=normal", "order=3", "map=s2"),
			R("id=1", "chapter_type=normal", "order=1", "map=s1"),
			R("id=500", "chapter_type=tianyuan", "order=1", "map=s1"),
			R("id=2", "chapter_type=normal", "order=2", "map=s1"),
			R("id=902", "chapter_type=shilian", "order=2"),
			R("id=901", "chapter_type=shilian", "order=1"));
		DictChapterChapter table = new DictChapterChapter();
		table.Load(dir, null);
		Assert.Equal(new[] { "1", "2", "3" }, table.GetSortChaptersByType(DictChapterTypeEnum.normal).Select(m => m.id));
		Assert.Equal(new[] { "1", "2" }, table.GetSortChaptersByScene("s1").Select(m => m.id));
		Assert.Equal(new[] { "901", "902" }, table.GetSortShiLianChapters().Select(m => m.id));
	}

	[Fact]
	public void CopyUpdateDataGivesRewardsAndDrops()
	{
		// Coin rewards of 10, 100 and 1000 make each sum show exactly which copies counted.
		WriteTable<DictReward.Model>("dict_reward.txt",
			R("id=r1", "class_id=player", "prop_id=coin", "obj_num=10"),
			R("id=r2", "class_id=player", "prop_id=coin", "obj_num=100"),
			R("id=r3", "class_id=player", "prop_id=coin", "obj_num=1000"));
		WriteTable<DictChapterCopy.Model>("dict_chapter_copy.txt",
			R("id=c3", "chapter_id=1", "order=100", "rewards=r3"),
			R("id=c2", "chapter_id=1", "order=2", "rewards=r2"),
			R("id=c1", "chapter_id=1", "order=1", "rewards=r1", "exp=5"));
		WriteTable<DictChapterCopyDrop.Model>("dict_chapter_copy_drop.txt",
			R("id=d1", "copy_id=c1", "equip_id=e1", "drop_equip_radio=1", "good_id=g1", "good_num=2", "drop_good_radio=1"));
		DictDataManager dm = DictDataManager.Instance;
		dm.dictReward.Load(dir, null);
		dm.dictChapterCopy.Load(dir, null);
		dm.dictChapterCopyDrop.Load(dir, null);

		// The copies are ordered by order (1, 2, 100), not by file order (c3, c2, c1).
		Assert.Equal(new[] { "c1", "c2", "c3" }, dm.dictChapterCopy.GetModels("1").Select(m => m.id));

		Grow.UpdateData one = dm.dictChapterCopy.GetCopyUpdateData("c1", new List<string> { "hero-1", "" });
		// Only r1's 10 coin is counted. Drop ratios of 1 give e1 once and g1 twice.
		Assert.Equal(10, one.coin);
		Assert.Equal(1, one.GetDropedNum("equip", "", "e1"));
		Assert.Equal(2, one.GetDropedNum("good", "", "g1"));

		// Idle battles go round the chapter's copies without the boss: c1, c2, c1.
		Grow.UpdateData idle = dm.dictChapterCopy.GetCopyUpdateData("1", new List<string>(), 3);
		// 10 + 100 + 10 = 120. Boss c3 (order 100) never counts, and c1 is visited twice, so e1
		// drops 2.
		Assert.Equal(120, idle.coin);
		Assert.Equal(2, idle.GetDropedNum("equip", "", "e1"));
	}
}
