/*
 * Reports the release channel; GetChannelId always returns the fixed android channel.
 */
using UnityEngine;

public class ChannelTool
{
    public ChannelTool() { }
	public static string GetChannelId()
	{
		return "android";
	}
}
