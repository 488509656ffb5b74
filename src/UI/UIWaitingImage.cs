using UnityEngine;

/// <summary>
/// The spinner a screen shows while it waits for the server.
/// </summary>
public class UIWaitingImage : MonoBehaviour
{
	bool _isShow = false;

	public void ShowWaitingImage()
	{
		_isShow = true;
	}

	public void HideWaitingImage()
	{
		_isShow = false;
	}

	public bool IsShow()
	{
		return _isShow;
	}
}
