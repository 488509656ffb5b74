using System.Collections.Generic;
using XDR.game;

/// <summary>
/// The player's friends: game friends, and contacts from the messenger network.
/// </summary>
public static class MyFriendList
{
	const byte ADD_TYPE_FRIEND = 1;
	const byte ADD_TYPE_GAMEMATE = 2;

	/// <summary>
	/// The messenger contacts by user number; null until they are loaded again.
	/// </summary>
	public static Dictionary<ulong, FriendListInfo> _kakaoFriendList = null;

	/// <summary>
	/// The player's game friends, best friends among them, by user number.
	/// </summary>
	public static Dictionary<ulong, FriendListInfo> _friendList = new Dictionary<ulong, FriendListInfo>();

	public static bool isMe(ulong usn)
	{
		return usn == GameData.data._playerInfo._memberNo;
	}

	public static bool isMyFriend(ulong usn)
	{
		return _friendList.ContainsKey(usn);
	}

	public static bool isMyGameMate(ulong usn)
	{
		return isMyFriend(usn) && _friendList[usn]._isGameMate;
	}

	/// <summary>
	/// Sends a friend request (add type 1) or a best-friend proposal (add type 2); false when
	/// there is nobody to ask.
	/// </summary>
	public static bool SendAddFriend(ulong usn, string nick, int addType)
	{
		if (isMe(usn)
			|| (addType == ADD_TYPE_FRIEND && isMyFriend(usn))
			|| (addType == ADD_TYPE_GAMEMATE && isMyGameMate(usn)))
		{
			return false;
		}
		WOOPAROOMT_REQ_ADD_FRIEND req = new WOOPAROOMT_REQ_ADD_FRIEND();
		req.unRequestTime = Timer.GetCurTime();
		req.unFriendUSN = usn;
		req.unAddType = (byte)addType;
		ActionManager.instance.SendAccumulatedAction(req);
		return true;
	}

	/// <summary>
	/// Goes to the friend's land: the friend becomes the land's host and the land loads.
	/// </summary>
	public static void VisitFriend(ulong usn)
	{
		GameData.data._landHostInfo = new GameData.PlayerInfo();
		GameData.data._landHostInfo._memberNo = usn;
		Global.Reload();
	}
}
