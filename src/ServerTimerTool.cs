/*
 * Game time and the server's Java timestamps (milliseconds since 1970-01-01 UTC), shown in local
 * time. The client reads the server's clock as its own.
 */
using System;

public static class ServerTimerTool
{
	static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static DateTime CurrentTime
	{
		get { return DateTime.Now; }
	}

	public static DateTime Java2CSTime(long javaTime)
	{
		return Epoch.AddMilliseconds(javaTime).ToLocalTime();
	}

	public static long Cs2JavaTime(DateTime time)
	{
		return (long)(time.ToUniversalTime() - Epoch).TotalMilliseconds;
	}
}
