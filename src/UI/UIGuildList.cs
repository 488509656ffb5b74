/// <summary>
/// The guild list screen's helpers.
/// </summary>
public static class UIGuildList
{
	/// <summary>
	/// The first map of the guild marks in the UI atlas; a grade's mark follows it.
	/// </summary>
	const int GUILD_MARK_MAP_START = 200;

	/// <summary>
	/// A player has no guild while the guild id is 0 or the join still waits for an answer.
	/// </summary>
	public static bool isNoGuild(long guildId, byte joinWait)
	{
		return guildId == 0 || joinWait != 0;
	}

	public static int GetGuildMarkMapIndex(byte guildGrade)
	{
		return GUILD_MARK_MAP_START + guildGrade;
	}
}
