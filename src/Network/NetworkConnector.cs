using UnityEngine;

/// <summary>
/// Owns the link to the game server: what arrives goes to the dispatchers, and the queued requests
/// go out each frame. When a signed-in game loses its lobby, it signs in again every few seconds
/// until it is back.
/// </summary>
public class NetworkConnector : MonoBehaviour
{
	public static NetworkConnector instance = null;

	const float RESTORE_INTERVAL = 5f;
	bool _isTryRestore = false;
	Caramel _caramel;

	void Awake()
	{
		instance = this;
		_caramel = Caramel.instance;
		_caramel.OnReceive += OnReceive;
		_caramel.OnError += ErrorDispatcher.OnCaramelError;
	}

	void OnDestroy()
	{
		_caramel.OnReceive -= OnReceive;
		_caramel.OnError -= ErrorDispatcher.OnCaramelError;
		if (instance == this)
		{
			instance = null;
		}
	}

	void OnReceive(byte[] packet)
	{
		NetworkDispatcher.instance.Dispatch(packet);
	}

	void Update()
	{
		ActionManager.instance.OnSendActions();
		if (!_isTryRestore && Global._isLogin && !Global.isConnectedToServer())
		{
			_isTryRestore = true;
			InvokeRepeating("TryRestore", RESTORE_INTERVAL, RESTORE_INTERVAL);
		}
	}

	void TryRestore()
	{
		if (Global.isConnectedToServer())
		{
			StopTryRestore();
			return;
		}
		Caramel.instance.controller.LaunchLogin();
	}

	public void StopTryRestore()
	{
		CancelInvoke("TryRestore");
		_isTryRestore = false;
	}
}
