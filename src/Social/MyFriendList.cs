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

	public static int _limitFriendCount = 100;

	/// <summary>
	/// Best-friend proposals the player has not answered yet.
	/// </summary>
	public static int _waitingBestFriendResponseCount = 0;

	/// <summary>
	/// The nicks of the users asked to be plain friends, until the server takes the add.
	/// </summary>
	static Dictionary<ulong, string> _addingFriendNicks = new Dictionary<ulong, string>();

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

	public static bool isMyNormalFriend(ulong usn)
	{
		return isMyFriend(usn) && !_friendList[usn]._isGameMate;
	}

	public static FriendListInfo GetFriendInfo(ulong usn)
	{
		FriendListInfo info;
		return _friendList.TryGetValue(usn, out info) ? info : null;
	}

	/// <summary>
	/// True, with a popup, when taking this user as a friend would go over the limit.
	/// </summary>
	public static bool checkOverFriendLimit(ulong usn)
	{
		if (isMyFriend(usn) || _friendList.Count < _limitFriendCount)
		{
			return false;
		}
		PopupWindow popup = new PopupWindow();
		popup._text = PatchBehaviour._worker.StringForKey("FriendCountLimit");
		CommonPopup.instance.Show(popup);
		return true;
	}

	/// <summary>
	/// Sends a friend request (add type 1) or a best-friend proposal (add type 2); false when
	/// there is nobody to ask.
	/// </summary>
	public static bool SendAddFriend(ulong usn, string nick, int addType)
	{
		if (isMe(usn)
			|| (addType == ADD_TYPE_FRIEND && (isMyFriend(usn) || checkOverFriendLimit(usn)))
			|| (addType == ADD_TYPE_GAMEMATE && isMyGameMate(usn)))
		{
			return false;
		}
		if (addType == ADD_TYPE_FRIEND)
		{
			_addingFriendNicks[usn] = nick;
		}
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_ADD_FRIEND), OnWOOPAROOMT_RES_ADD_FRIEND);
		WOOPAROOMT_REQ_ADD_FRIEND req = new WOOPAROOMT_REQ_ADD_FRIEND();
		req.unRequestTime = Timer.GetCurTime();
		req.unFriendUSN = usn;
		req.unAddType = (byte)addType;
		ActionManager.instance.SendAccumulatedAction(req);
		return true;
	}

	static void OnWOOPAROOMT_RES_ADD_FRIEND(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_ADD_FRIEND res = msg as WOOPAROOMT_RES_ADD_FRIEND;
		if (res.unError != 0)
		{
			Global.ShowNetworkErrorPopup(res.unError);
			return;
		}
		// A plain add makes a friend at once; a best-friend proposal waits for its answer.
		string nick;
		if (_addingFriendNicks.TryGetValue(res.unFriendUSN, out nick))
		{
			_addingFriendNicks.Remove(res.unFriendUSN);
			FriendListInfo info = new FriendListInfo();
			info._unUSN = res.unFriendUSN;
			info.strNick = nick;
			_friendList[info._unUSN] = info;
			UIFriendList.AddNewFriend(res.unFriendUSN);
		}
		UIFriendList.DoActionAddFriendResponse(res);
	}

	/// <summary>
	/// Ends a friendship; a best friend stays a plain friend.
	/// </summary>
	public static void SendRemoveFriend(FriendListInfo friendInfo)
	{
		WOOPAROOMT_REQ_REMOVE_FRIEND req = new WOOPAROOMT_REQ_REMOVE_FRIEND();
		req.unFriendType = (byte)REMOVE_FRIEND_TYPE.NORMAL;
		req.unFriendUSN = friendInfo._unUSN;
		ActionManager.instance.SendAccumulatedAction(req);
		if (isMyGameMate(friendInfo._unUSN))
		{
			_friendList[friendInfo._unUSN]._isGameMate = false;
		}
		else
		{
			_friendList.Remove(friendInfo._unUSN);
		}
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

	/// <summary>
	/// Asks for the player's invites; the reply fills UIKakaoRecommend.
	/// </summary>
	public static void RequestSocialInfo()
	{
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_SOCIAL_INFO), OnWOOPAROOMT_RES_SOCIAL_INFO);
		WOOPAROOMT_REQ_SOCIAL_INFO req = new WOOPAROOMT_REQ_SOCIAL_INFO();
		req.unRequestTime = Timer.GetCurTime();
		ActionManager.instance.SendAccumulatedAction(req);
	}

	static void OnWOOPAROOMT_RES_SOCIAL_INFO(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_SOCIAL_INFO res = msg as WOOPAROOMT_RES_SOCIAL_INFO;
		if (res.unError != 0)
		{
			Global.ShowNetworkErrorPopup(res.unError);
			return;
		}
		UIKakaoRecommend._friendInviteInfo = new Dictionary<ulong, ulong>();
		foreach (ulong usn in res.invitedUsns)
		{
			UIKakaoRecommend._friendInviteInfo[usn] = usn;
		}
		UIKakaoRecommend._todayInviteCount = (int)res.unTodayInviteCount;
	}

	/// <summary>
	/// Asks for the player's friend list; the reply refreshes the friends, the count of proposals
	/// to answer, and the messenger contacts that can be invited.
	/// </summary>
	public static void RequestMyFriendList()
	{
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_FRIEND_LIST_CANVAS), OnWOOPAROOMT_RES_FRIEND_LIST_CANVAS);
		WOOPAROOMT_REQ_FRIEND_LIST_CANVAS req = new WOOPAROOMT_REQ_FRIEND_LIST_CANVAS();
		req.unRequestTime = Timer.GetCurTime();
		ActionManager.instance.SendAccumulatedAction(req);
	}

	static void OnWOOPAROOMT_RES_FRIEND_LIST_CANVAS(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_FRIEND_LIST_CANVAS res = msg as WOOPAROOMT_RES_FRIEND_LIST_CANVAS;
		if (res.unError != 0)
		{
			return;
		}
		_friendList.Clear();
		AddFriends(res.gameMateList, true);
		AddFriends(res.friendList, false);
		_waitingBestFriendResponseCount = res.receivedGameMateProposals.Count;
		if (_kakaoFriendList == null)
		{
			_kakaoFriendList = new Dictionary<ulong, FriendListInfo>();
			foreach (FBFriendInfo contact in FBManager._invitableFriendList)
			{
				FriendListInfo info = new FriendListInfo();
				ulong.TryParse(contact.id, out info._unUSN);
				info.strNick = contact.name;
				info._fbId = contact.id;
				info._isKakaoFriend = true;
				_kakaoFriendList[info._unUSN] = info;
			}
		}
	}

	static void AddFriends(List<WOOPAROOMT_FRIEND_INFO_CANVAS> friends, bool isGameMate)
	{
		foreach (WOOPAROOMT_FRIEND_INFO_CANVAS friend in friends)
		{
			FriendListInfo info = new FriendListInfo();
			info.SetInfo(friend, isGameMate);
			_friendList[info._unUSN] = info;
		}
	}
}
