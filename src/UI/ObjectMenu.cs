using UnityEngine;

/// <summary>
/// The toolbar of the land being shown: its new mark, and the visit buttons, which differ for a
/// friend's land.
/// </summary>
public class ObjectMenu : MonoBehaviour
{
	public static ObjectMenu instance = null;

	public bool _showNewMark = false;
	public bool _isFriendVisitMenu = false;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The friend button is marked while best-friend proposals wait for an answer.
	/// </summary>
	public void RefreshNewMark()
	{
		_showNewMark = MyFriendList._waitingBestFriendResponseCount > 0;
	}

	public void AddFriendInUserVisit()
	{
		_isFriendVisitMenu = true;
	}

	public void RemoveFriendInFriendVisit()
	{
		_isFriendVisitMenu = false;
	}
}
