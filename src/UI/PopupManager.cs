using System.Collections.Generic;

/// <summary>
/// The popups waiting for the one on screen to close.
/// </summary>
public static class PopupManager
{
	public static List<PopupWindow> _waitingPopups = new List<PopupWindow>();

	public static void Clear()
	{
		_waitingPopups.Clear();
	}
}
