/// <summary>
/// A friend marked new: since when it has been seen in the list (0 when not yet), and how it was
/// added (REMOVE_FRIEND_TYPE).
/// </summary>
public class NewFriendInfo
{
	public ulong _usn;
	public ulong _addTime;
	public byte _addType;
}
