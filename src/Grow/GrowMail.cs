/*
 * Wraps one server mail record; Update replaces it, GetReatState returns its raw state field, and
 * the parent player is not stored.
 */
using Com.Communication;

namespace Grow
{
	public class GrowMail
	{
		public PBInstMail instMail;

		public GrowMail(GrowFullPlayer parentPlayer,PBInstMail mail)
		{
			instMail = mail;
		}

		public void Update(PBInstMail mail){
			instMail = mail;
		}

		/// <summary>
		/// 得到邮件读取状态
		/// </summary>
		/// <returns>The reat state.</returns>
		public int GetReatState()
		{
			return this.instMail.state;
		}
	}
}
