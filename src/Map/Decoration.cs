using UnityEngine;

/// <summary>
/// A decoration on the map; its row and data are on the object's MapObjectInfo.
/// </summary>
public class Decoration : MonoBehaviour
{
}
