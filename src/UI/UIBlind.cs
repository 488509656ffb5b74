using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dark cover that keeps touches off the screen behind a window while it waits.
/// </summary>
public static class UIBlind
{
	public static List<GameObject> _covered = new List<GameObject>();

	public static void Show(GameObject target)
	{
		if (!_covered.Contains(target))
		{
			_covered.Add(target);
		}
	}

	public static void Hide(GameObject target)
	{
		_covered.Remove(target);
	}
}
