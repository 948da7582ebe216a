/*
 * One fighter as the battle gets it: table row, name, level, star, slot (0-5, three to a row),
 * attributes, skills in the order they are tried, and the hp/mp it starts with as a share of max.
 */
using System.Collections.Generic;

namespace Battle.Input
{
	public class InputHero
	{
		public DictHeroHero.Model modelData;

		public string Name;

		public int level;

		public int starLev;

		public int pos;

		public NormalAttributeData inputAttribute;

		public List<InputSkill> skillInfos = new List<InputSkill>();

		public double hpPercent = 1;

		public double mpPercent = 1;
	}
}
