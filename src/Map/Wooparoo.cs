using UnityEngine;

/// <summary>
/// A creature on the map; paths check it in and out as it walks.
/// </summary>
public class Wooparoo : MonoBehaviour
{
}
