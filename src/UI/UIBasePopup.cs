using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's popup windows; every open one can be closed at once.
/// </summary>
public class UIBasePopup : MonoBehaviour
{
	static List<UIBasePopup> _openPopups = new List<UIBasePopup>();

	protected virtual void Awake()
	{
		_openPopups.Add(this);
	}

	protected virtual void OnDestroy()
	{
		_openPopups.Remove(this);
	}

	public virtual void Close()
	{
		Destroy(gameObject);
	}

	public static void CloseAll()
	{
		foreach (UIBasePopup popup in _openPopups.ToArray())
		{
			popup.Close();
		}
	}
}
