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

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public bool isCloseInCloseAllPopup()
	{
		return !_isOpenedInTutorial;
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
