/*
 * Groups two string constants so other code can refer to them by name.
 */
using UnityEngine;

public class Initiating {
	public const string Peer = "Initiating.Peer";
	public const string Reservers = "Reservers";
}
