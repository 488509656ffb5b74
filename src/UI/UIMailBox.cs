using UnityEngine;

/// <summary>
/// The mail box window.
/// </summary>
public class UIMailBox : MonoBehaviour
{
	public static UIMailBox _instance = null;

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

	public void OnClose()
	{
		Destroy(gameObject);
	}
}
