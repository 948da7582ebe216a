/*
 * Plain data holder for one skill's id, level and order.
 */
namespace Battle.Input
{
	public class InputSkill
	{
		public string skillId;

		public int skillLev;

		public int skillOrder;

		public InputSkill()
		{
		}
	}
}
