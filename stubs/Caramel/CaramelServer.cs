// Stand-in for the Caramel platform SDK, not the SDK itself. This is the platform's and the game
// server's side, driven by a host or a test: it keeps what the game sends and delivers what the
// host gives it. It computes no replies.
using System.Collections.Generic;

public static class CaramelServer
{
	/// <summary>
	/// Every packet the game has sent, in order.
	/// </summary>
	public static readonly List<byte[]> received = new List<byte[]>();

	/// <summary>
	/// Hands a packet from the game server to the game.
	/// </summary>
	public static void Deliver(byte[] packet)
	{
		Caramel.Raise(Caramel.instance.OnReceive, packet);
	}

	public static void RaiseError(Caramel.Error error, string description)
	{
		Caramel.instance.errorDescription = description;
		Caramel.Raise(Caramel.instance.OnError, error);
	}

	public static void SetFlavor(Flavor flavor)
	{
		Caramel.instance.SetFlavor(flavor);
	}

	/// <summary>
	/// The player closes the web page that LaunchWeb opened.
	/// </summary>
	public static void CloseWeb()
	{
		Caramel.instance.RemoveFlavor("Loading.Nomad");
	}

	/// <summary>
	/// A fresh SDK: no handlers, flavors, sign-in or packets.
	/// </summary>
	public static void Reset()
	{
		Caramel.instance = new Caramel();
		CaramelController.Report.Button = null;
		CaramelController.Report.Message_IO = null;
		received.Clear();
	}
}
