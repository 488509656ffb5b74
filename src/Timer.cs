using System;

/// <summary>
/// The game server's clock.
/// </summary>
public static class Timer
{
	/// <summary>
	/// Seconds that the server's clock is ahead of this machine's.
	/// </summary>
	public static long _serverTimeOffset = 0;

	/// <summary>
	/// The server's time in seconds since 1970.
	/// </summary>
	public static ulong GetCurTime()
	{
		return (ulong)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() + _serverTimeOffset);
	}

	/// <summary>
	/// The server's time in milliseconds since 1970, as requests are stamped.
	/// </summary>
	public static ulong GetTimeStamp()
	{
		return (ulong)(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + _serverTimeOffset * 1000);
	}
}
