/// <summary>
/// The option screen's helpers.
/// </summary>
public static class UIOption
{
	/// <summary>
	/// The code a friend enters to say this player invited them: the player's member number.
	/// </summary>
	public static string GetInvitationID()
	{
		return GameData.data._playerInfo._memberNo.ToString();
	}
}
