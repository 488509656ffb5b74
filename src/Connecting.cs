/*
 * Groups four string constants so other code can refer to them by name.
 */
using UnityEngine;

public class Connecting {
	public const string Peer = "Connecting.Peer";
	public const string Started = "Started";
	public const string SuperGUID = "Super";
	public const string SuperIP = "SuperIP";
}
