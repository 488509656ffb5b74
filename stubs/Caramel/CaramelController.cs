// Stand-in for the Caramel platform SDK, not the SDK itself. The controller sits on the game's
// System object; when it wakes it becomes Caramel's controller and raises OnConfigure.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class CaramelController : MonoBehaviour
{
	public enum Address
	{
		Update,
	}

	public enum ServerZone
	{
		ALPHA,
		REAL,
	}

	/// <summary>
	/// Texts of the SDK's own error report.
	/// </summary>
	public static class Report
	{
		public static string Button;
		public static string Message_IO;
	}

	public string _marketUrl = "market://details?id=game.client";
	public ServerZone _serverZone = ServerZone.REAL;
	public string _clientVersion = "1.0.0";
	public int _buildNumber = 1;
	public string[] _addresses = new string[] { CaramelSettings.address };
	public int[] _ports = new int[] { CaramelSettings.updatePort };
	public string[] _uris = new string[] { "/update" };

	public Dictionary<Address, string> addresses
	{
		get { return ByAddress(_addresses); }
	}

	public Dictionary<Address, int> ports
	{
		get { return ByAddress(_ports); }
	}

	public Dictionary<Address, string> uris
	{
		get { return ByAddress(_uris); }
	}

	static Dictionary<Address, T> ByAddress<T>(T[] values)
	{
		Dictionary<Address, T> result = new Dictionary<Address, T>();
		for (int i = 0; i < values.Length; i++)
		{
			result[(Address)i] = values[i];
		}
		return result;
	}

	void Awake()
	{
		CaramelController old = Caramel.instance.controller;
		Caramel.instance.controller = this;
		Caramel.Raise(Caramel.instance.OnConfigure, old);
	}

	/// <summary>
	/// Signs in as the user and on the network that CaramelSettings name, and raises OnLogin
	/// with the ticket.
	/// </summary>
	public void LaunchLogin()
	{
		Caramel caramel = Caramel.instance;
		caramel.user._number = CaramelSettings.userNumber;
		caramel._signedInAs = CaramelSettings.network;
		caramel.joinedLobby = CaramelSettings.address;
		Caramel.Raise(caramel.OnLogin, Guid.NewGuid().ToString("N"));
	}

	/// <summary>
	/// Opens the page; the "Loading.Nomad" flavor stays until the host closes it
	/// (CaramelServer.CloseWeb).
	/// </summary>
	public void LaunchWeb(string title, string url)
	{
		Flavor page = new Flavor();
		page.name = "Loading.Nomad";
		page["Title"] = title;
		page["URL"] = url;
		Caramel.instance.SetFlavor(page);
	}

	public void FriendList(Caramel.SNS sns)
	{
		Caramel caramel = Caramel.instance;
		caramel.friends.Clear();
		if (caramel.SignedinAs(sns))
		{
			caramel.friends.AddRange(CaramelSettings.friends);
		}
		if (caramel.OnUpdateFriends != null)
		{
			caramel.OnUpdateFriends();
		}
	}

	/// <summary>
	/// The downloaded file of an asset in the cache folder; empty when it is not there.
	/// </summary>
	public string GetCachePath(string assetPath)
	{
		string path = Path.Combine(CaramelSettings.cacheFolder, assetPath);
		return File.Exists(path) ? path : string.Empty;
	}

	/// <summary>
	/// Drops a cached file, so that it is downloaded again.
	/// </summary>
	public void ClearCachePath(string cachePath)
	{
		if (!string.IsNullOrEmpty(cachePath) && File.Exists(cachePath))
		{
			File.Delete(cachePath);
		}
	}

	/// <summary>
	/// One of the SDK's strings: 5 is the signed-in login (the user number); others are empty.
	/// </summary>
	public static string CaramelString(object context, int index)
	{
		return index == 5 && Caramel.instance._signedInAs != Caramel.SNS.None ? Caramel.instance.user._number.ToString() : string.Empty;
	}
}
