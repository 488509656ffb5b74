/// <summary>
/// What the friend lists know of one user.
/// </summary>
public class FriendListInfo
{
	public ulong _unUSN;
	public string strNick = string.Empty;
}
