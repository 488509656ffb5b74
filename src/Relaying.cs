/*
 * Holds one string constant so other code can refer to it by name.
 */
using UnityEngine;

public class Relaying {
	public const string Sender = "Sender";
}
