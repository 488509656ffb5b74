using UnityEngine;

/// <summary>
/// What a map object is: its master row, its game data and the cells it takes.
/// </summary>
public class MapObjectInfo : MonoBehaviour
{
	public XDR.IMessage _masterData;
	public object _data;
	public byte _size;
}
