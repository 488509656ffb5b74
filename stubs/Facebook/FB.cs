// Stand-in for the Facebook SDK part that the game uses, not the SDK itself: app requests are
// recorded and succeed when the request dialog closes, on the next frame; the invitable friends
// are those a host or test puts in the setting.
using System;
using System.Collections.Generic;

public class FBResult
{
	public string Error;
	public string Text;
}

public class FBFriendInfo
{
	public string id;
	public string name;
}

public static class FB
{
	/// <summary>
	/// Setting: the friends the signed-in user may invite.
	/// </summary>
	public static List<FBFriendInfo> invitableFriends = new List<FBFriendInfo>();

	/// <summary>
	/// Every app request sent: recipient, title and message.
	/// </summary>
	public static readonly List<string[]> appRequests = new List<string[]>();

	public static void AppRequest(string to, string title, string message, Action<FBResult> callback)
	{
		appRequests.Add(new string[] { to, title, message });
		FBResult result = new FBResult();
		result.Text = "{\"to\":\"" + to + "\"}";
		UnityEngine.EngineHost._nextFrame.Add(() => callback(result));
	}

	public static void LoadInvitableFriends(Action<List<FBFriendInfo>> callback)
	{
		callback(new List<FBFriendInfo>(invitableFriends));
	}
}
