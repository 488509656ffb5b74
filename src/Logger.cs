using UnityEngine;

/// <summary>
/// The game's log: a critical message goes to the engine's log as an error.
/// </summary>
public static class Logger
{
	public static void Critical(string format, params object[] args)
	{
		Debug.LogError(string.Format(format, args));
	}
}
