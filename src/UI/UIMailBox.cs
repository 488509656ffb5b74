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

	public void OnClose()
	{
		Destroy(gameObject);
	}
}
