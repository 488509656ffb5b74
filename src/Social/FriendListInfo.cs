using XDR.game;

/// <summary>
/// What the friend lists know of one user.
/// </summary>
public class FriendListInfo
{
	public ulong _unUSN;
	public string strNick = string.Empty;
	public int _userLevel;
	public bool _isGameMate;
	public bool _waitingBestFriendResponse;
	public string _photoUrl = string.Empty;

	public void SetInfo(WOOPAROOMT_FRIEND_INFO info, bool isGameMate)
	{
		_unUSN = info.unUSN;
		strNick = info.strNick;
		_userLevel = info.unUserLevel;
		_isGameMate = isGameMate;
	}
}
