/*
 * Holds one user's friend data, filled from either of two server records and topped up by social
 * info. isSleepUser compares the user's last login with the current time.
 */
using XDR.game;

/// <summary>
/// What the friend lists know of one user.
/// </summary>
public class FriendListInfo
{
	/// <summary>
	/// A user who has not played for this long is asleep, and may be invited back.
	/// </summary>
	const ulong SLEEP_USER_SEC = 30 * Global.ONE_DAY_SEC;

	public ulong _unUSN;
	public string strNick = string.Empty;
	public int _userLevel;
	public int _socialPoint;
	public ulong _unLastLoginTime;
	public bool _isGameMate;
	public bool _waitingBestFriendResponse;
	public bool _isMentor;
	public bool _isMentee;
	public bool _isKakaoFriend;
	public bool _isInvitable;
	public bool _imYourBestFriend;
	public bool _canCrop;
	public bool _canBooster;
	public bool _canGem;
	public string _strGuildName = string.Empty;
	public byte _nGuildGrade;
	public string _photoUrl = string.Empty;
	public string _fbId = string.Empty;

	/// <summary>
	/// This overload sets only user number, nick, level and the game-mate flag; every other field
	/// keeps its earlier or default value.
	/// </summary>
	public void SetInfo(WOOPAROOMT_FRIEND_INFO info, bool isGameMate)
	{
		_unUSN = info.unUSN;
		strNick = info.strNick;
		_userLevel = info.unUserLevel;
		_isGameMate = isGameMate;
	}

	public void SetInfo(WOOPAROOMT_FRIEND_INFO_CANVAS info, bool isGameMate)
	{
		_unUSN = info.unUSN;
		strNick = info.strNick;
		_userLevel = info.unUserLevel;
		_socialPoint = info.nSocialPoint;
		_unLastLoginTime = info.unLastLoginTime;
		// Any nonzero byte counts as true.
		_isKakaoFriend = info.bKakaoFriend != 0;
		_imYourBestFriend = info.bImYourBestFriend != 0;
		_strGuildName = info.strGuildName;
		_nGuildGrade = info.unGuildGrade;
		_photoUrl = info.strPhotoUrl;
		_fbId = info.strFbId;
		_isGameMate = isGameMate;
	}

	/// <summary>
	/// This overwrites only the social point and the three can-flags, so identity fields stay as
	/// they are.
	/// </summary>
	public void SetSocialInfo(WOOPAROOMT_FRIEND_SOCIAL_INFO info)
	{
		_socialPoint = info.nSocialPoint;
		_canCrop = info.bCanCrop != 0;
		_canBooster = info.bCanBooster != 0;
		_canGem = info.bCanGem != 0;
	}

	public bool isSleepUser()
	{
		// The test is strictly greater than. A user whose last login is exactly thirty ONE_DAY_SEC
		// spans old is still awake. A login time that was never set stays 0, so that user counts
		// as asleep once the current time passes the threshold.
		return Timer.GetCurTime() - _unLastLoginTime > SLEEP_USER_SEC;
	}
}
