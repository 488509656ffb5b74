using UnityEngine;

/// <summary>
/// The window of the day's comments.
/// </summary>
public class UITodayComment : MonoBehaviour
{
	public static UITodayComment _instance = null;

	public static UITodayComment instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
	}

	public void Close()
	{
		Destroy(gameObject);
	}
}
