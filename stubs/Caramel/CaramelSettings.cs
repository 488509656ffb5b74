// Stand-in for the Caramel platform SDK, not the SDK itself: the values the platform would give,
// set by a host or a test, with defaults that work on this machine.
using System.Collections.Generic;
using System.IO;

public static class CaramelSettings
{
	/// <summary>
	/// The user that LaunchLogin signs in as, and the network the sign-in goes through.
	/// </summary>
	public static ulong userNumber = 1000000001;
	public static Caramel.SNS network = Caramel.SNS.Facebook;

	/// <summary>
	/// The signed-in user's friends on that network.
	/// </summary>
	public static List<ulong> friends = new List<ulong>();

	/// <summary>
	/// Where downloaded assets are kept.
	/// </summary>
	public static string cacheFolder = Path.Combine(Path.GetTempPath(), "game-client", "patch-cache");

	public static string address = "127.0.0.1";
	public static int updatePort = 8080;
}
