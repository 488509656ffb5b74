using System.Collections.Generic;

/// <summary>
/// The player's friends: game friends, and contacts from the messenger network.
/// </summary>
public static class MyFriendList
{
	/// <summary>
	/// The messenger contacts by user number; null until they are loaded again.
	/// </summary>
	public static Dictionary<ulong, FriendListInfo> _kakaoFriendList = null;
}
