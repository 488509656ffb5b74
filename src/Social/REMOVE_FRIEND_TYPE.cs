/// <summary>
/// Kinds of friendship, as a removal or an addition names them.
/// </summary>
public enum REMOVE_FRIEND_TYPE
{
	NORMAL,
	KAKAO_PURPOSE,
	MENTEE,
}
