/*
 * Names of the quality sprites in the "Frame" atlas: an item's frame, its background and the
 * fragment frame, numbered by quality.
 */
public static class QulityToSprite
{
	public static string GetFrameByQuality(int qulity)
	{
		return "UI_kuang_pinzhi_" + qulity.ToString("00");
	}

	public static string GetDiByQuality(int qulity)
	{
		return "UI_kuang_di_" + qulity.ToString("00");
	}

	public static string GetFrameSuipianByQuality(int qulity)
	{
		return "UI_kuang_suipian_" + qulity.ToString("00");
	}
}
