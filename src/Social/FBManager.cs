using System;
using System.Collections.Generic;

/// <summary>
/// The game's calls to Facebook.
/// </summary>
public static class FBManager
{
	public static List<FBFriendInfo> _invitableFriendList = new List<FBFriendInfo>();

	/// <summary>
	/// Loads the friends that can be invited and hands them to the callback.
	/// </summary>
	public static void LoadInvitableFriend(Action<List<FBFriendInfo>> onLoaded)
	{
		FB.LoadInvitableFriends(friends =>
		{
			_invitableFriendList.Clear();
			_invitableFriendList.AddRange(friends);
			onLoaded(_invitableFriendList);
		});
	}

	/// <summary>
	/// Sends an app request to one friend; the callback says whether it went.
	/// </summary>
	public static void SendRequestMsg(string fbId, string title, string message, Action<bool> onComplete)
	{
		FB.AppRequest(fbId, title, message, result => onComplete(string.IsNullOrEmpty(result.Error)));
	}
}
