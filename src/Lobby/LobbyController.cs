using UnityEngine;

/// <summary>
/// Keeps the state of the game between scenes: whether the service is paused for maintenance,
/// and the blind shown while waiting for the server.
/// </summary>
public class LobbyController : MonoBehaviour
{
	public static LobbyController instance = null;

	public bool _isServicePause = false;
	public GameObject _waitingBlind;

	void Awake()
	{
		instance = this;
	}

	public void DestroyWaitingBlind()
	{
		if (_waitingBlind != null)
		{
			Destroy(_waitingBlind);
		}
		_waitingBlind = null;
	}

	/// <summary>
	/// A fresh start: no pause, and no game data of an earlier session.
	/// </summary>
	public void InitGameState()
	{
		_isServicePause = false;
		GameData.data = new GameData();
	}
}
