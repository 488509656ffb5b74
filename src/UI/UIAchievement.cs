/*
 * Keeps a static reference to the achievements window that woke last, and closes that window by
 * destroying its object.
 */
using UnityEngine;

/// <summary>
/// The achievements window.
/// </summary>
public class UIAchievement : MonoBehaviour
{
	public static UIAchievement _instance = null;

	public static UIAchievement instance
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
