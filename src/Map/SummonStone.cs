using UnityEngine;

/// <summary>
/// A summon stone on the map.
/// </summary>
public class SummonStone : MonoBehaviour
{
	/// <summary>
	/// What a toolbar keeps of a stone when the mode changes.
	/// </summary>
	public class Info
	{
	}
}
