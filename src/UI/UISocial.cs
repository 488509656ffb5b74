using UnityEngine;

/// <summary>
/// The social window that holds the friend lists.
/// </summary>
public class UISocial : MonoBehaviour
{
	public static UISocial _instance = null;

	/// <summary>
	/// Set while the tutorial has the window open; the tutorial closes it itself.
	/// </summary>
	public static bool _isOpenedInTutorial = false;

	public static UISocial instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Opens on the friend list, with the new-friend marks kept from earlier runs.
	/// </summary>
	void Start()
	{
		UIFriendList.LoadNewFriendFromFile();
		UIFriendList friendList = GetComponentInChildren<UIFriendList>();
		if (friendList != null)
		{
			friendList.Show();
		}
	}

	/// <summary>
	/// Left open for the tutorial, and while its friend list waits for an invite's reward.
	/// </summary>
	public bool isCloseInCloseAllPopup()
	{
		UIFriendList friendList = GetComponentInChildren<UIFriendList>();
		return !_isOpenedInTutorial && (friendList == null || friendList.isCloseInCloseAllPopup());
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
