using System;
using UnityEngine;

/// <summary>
/// The friend search window; whoever opens it is told when it closes.
/// </summary>
public class UIFriendSearch : MonoBehaviour
{
	public static UIFriendSearch instance = null;

	Action _onClose;

	void Awake()
	{
		instance = this;
	}

	public void Show(Action onClose)
	{
		_onClose = onClose;
		gameObject.SetActive(true);
	}

	public void Close()
	{
		gameObject.SetActive(false);
		if (_onClose != null)
		{
			_onClose();
		}
	}
}
