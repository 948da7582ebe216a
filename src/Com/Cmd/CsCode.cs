using Com.Communication;

namespace Com.Cmd
{
	/// <summary>
	/// Message ids of the settings page; the values are OpDefine's.
	/// </summary>
	public enum CsCode
	{
		/// <summary>CSGetCodeMail: redeem a gift code.</summary>
		GET_CODE_RECORD = OpDefine.CSGetCodeMail,
	}
}
