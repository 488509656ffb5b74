// Stand-in for the Caramel platform SDK (sign-in, flavors, friends, web view, patch cache and the
// link to the game server), not the SDK itself. What the platform's servers would do is raised
// through CaramelServer by a host or a test.
using System;
using System.Collections.Generic;

public class Caramel
{
	public static Caramel instance = new Caramel();

	public delegate void Handler();
	public delegate void Handler<T>(T value);

	public enum Error
	{
		ClientVersionMismatch,
		NowInMaintenance,
		PlatformNotAvailable,
		LoginCancelled,
	}

	public enum SNS
	{
		None,
		Facebook,
	}

	public class User
	{
		public ulong _number;
	}

	public Handler<CaramelController> OnConfigure;
	public Handler<string> OnLogin;
	public Handler<Flavor> OnFlavor;
	public Handler OnUpdateFriends;
	public Handler<Error> OnError;

	/// <summary>
	/// Each packet that the game server sends to the game.
	/// </summary>
	public Handler<byte[]> OnReceive;

	public CaramelController controller;
	public string errorDescription = string.Empty;
	public User user = new User();
	public object joinedLobby;
	public List<ulong> friends = new List<ulong>();

	internal SNS _signedInAs = SNS.None;
	internal Dictionary<string, Flavor> _flavors = new Dictionary<string, Flavor>();

	public bool HasFlavor(string name)
	{
		return _flavors.ContainsKey(name);
	}

	public void RemoveFlavor(string name)
	{
		Flavor flavor;
		if (_flavors.TryGetValue(name, out flavor))
		{
			RemoveFlavor(flavor);
		}
	}

	/// <summary>
	/// Marks the flavor gone and tells the flavor handlers.
	/// </summary>
	public void RemoveFlavor(Flavor flavor)
	{
		_flavors.Remove(flavor.name);
		if (!flavor.gone)
		{
			flavor.gone = true;
			Raise(OnFlavor, flavor);
		}
	}

	internal void SetFlavor(Flavor flavor)
	{
		flavor.gone = false;
		_flavors[flavor.name] = flavor;
		Raise(OnFlavor, flavor);
	}

	public bool SignedinAs(SNS sns)
	{
		return _signedInAs != SNS.None && _signedInAs == sns;
	}

	/// <summary>
	/// Sends one packet to the game server.
	/// </summary>
	public void Send(byte[] packet)
	{
		CaramelServer.received.Add(packet);
	}

	internal static void Raise<T>(Handler<T> handler, T value)
	{
		if (handler != null)
		{
			handler(value);
		}
	}
}

/// <summary>
/// Where a MonoBehaviour subscribes to the SDK's events.
/// </summary>
public class CaramelBehaviour : UnityEngine.MonoBehaviour
{
	class FlavorFilter
	{
		public Caramel.Handler<Flavor> _handler;
		public string _name;

		public void OnFlavor(Flavor flavor)
		{
			if (flavor.name == _name)
			{
				_handler(flavor);
			}
		}
	}

	public static CaramelController controller
	{
		get { return Caramel.instance.controller; }
	}

	public static void AddHandler<T>(ref Caramel.Handler<T> handlers, Caramel.Handler<T> handler)
	{
		handlers += handler;
	}

	public static void AddHandler(ref Caramel.Handler handlers, Caramel.Handler handler)
	{
		handlers += handler;
	}

	/// <summary>
	/// Removes the handler, also where FlavorHandler added it for one flavor.
	/// </summary>
	public static void RemoveHandler<T>(ref Caramel.Handler<T> handlers, Caramel.Handler<T> handler)
	{
		handlers -= handler;
		if (handlers == null)
		{
			return;
		}
		foreach (Delegate d in handlers.GetInvocationList())
		{
			FlavorFilter filter = d.Target as FlavorFilter;
			if (filter != null && (Delegate)filter._handler == (Delegate)handler)
			{
				handlers -= (Caramel.Handler<T>)d;
			}
		}
	}

	public static void RemoveHandler(ref Caramel.Handler handlers, Caramel.Handler handler)
	{
		handlers -= handler;
	}

	/// <summary>
	/// The handler is called only for the flavor with the given name.
	/// </summary>
	public static void FlavorHandler(ref Caramel.Handler<Flavor> handlers, Caramel.Handler<Flavor> handler, string flavorName)
	{
		FlavorFilter filter = new FlavorFilter();
		filter._handler = handler;
		filter._name = flavorName;
		handlers += filter.OnFlavor;
	}
}
