using UnityEngine;

/// <summary>
/// A map scene's root, with the camera that looks at it.
/// </summary>
public class MapBase : MonoBehaviour
{
	public Camera _mapCamera;
}
