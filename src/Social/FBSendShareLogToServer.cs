using XDR.game;

/// <summary>
/// Tells the server that the player shared through a network window.
/// </summary>
public class FBSendShareLogToServer
{
	public enum ShareInfoType
	{
		SHARE_INFO_INVITE_REQUEST_WINDOW_FACEBOOK_FRIEND = 1,
	}

	public static void Send(ShareInfoType type)
	{
		WOOPAROOMT_REQ_SHARE_LOG req = new WOOPAROOMT_REQ_SHARE_LOG();
		req.unRequestTime = Timer.GetCurTime();
		req.unShareType = (byte)type;
		ActionManager.instance.SendAccumulatedAction(req);
	}
}
