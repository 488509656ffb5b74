using UnityEngine;

/// <summary>
/// The arrow that points the player at the object of the current quest.
/// </summary>
public class QuestArrow : MonoBehaviour
{
	public static GameObject _target = null;

	/// <summary>
	/// A new session starts with the arrow pointing at nothing.
	/// </summary>
	public static void Init()
	{
		_target = null;
	}
}
