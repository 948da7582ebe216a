using System.Collections.Generic;
using System.Text;
using Battle.Logic;

namespace View
{
	/// <summary>
	/// The page a ViewManager plays its battles on (MainBattleSubPage, MainMiJingSubPage): hero and
	/// buff widgets, skill and buff moments, damage numbers, the battle log and the result.
	/// </summary>
	public interface IBattleOpe
	{
		void Init (ViewManager viewManager);

		void ShowBattlePage ();

		void PostLog (StringBuilder sb);

		void BeginBattleCopy ();

		void EndBattleCopy ();

		void BeginCopyResult (List<Drop> drops);

		ViewHeroUI AddHeroUI (ViewHero vh);

		void DeleteHeroUI (ViewHero vh);

		ViewBuffUI LoadBuffUI (ViewBuff viewBuff);

		void UnLoadBuffUI (long buffGUID);

		void StartSkill (ViewOneSkill skill);

		void EndSkill (ViewOneSkill skill);

		void TriggerBuff (ViewOneBuff buff);

		void ShowExportProp (BattleLogicExportProp d, int order);
	}
}
