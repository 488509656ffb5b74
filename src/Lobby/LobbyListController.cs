using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of lobbies the player can enter.
/// </summary>
public class LobbyListController : MonoBehaviour
{
	public List<object> _lobbies = new List<object>();

	/// <summary>
	/// Reads the list again from the platform: the lobby it has joined.
	/// </summary>
	public void RequestLobbyList()
	{
		_lobbies.Clear();
		if (Caramel.instance.joinedLobby != null)
		{
			_lobbies.Add(Caramel.instance.joinedLobby);
		}
	}
}
