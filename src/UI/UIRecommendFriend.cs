using UnityEngine;

/// <summary>
/// The recommended friends screen's helpers.
/// </summary>
public static class UIRecommendFriend
{
	/// <summary>
	/// Narrows a table made for the layout's screen to a taller screen, and sets its column to
	/// the table's width.
	/// </summary>
	public static void MoveFrameToScreenFit(PatchTableView tableView)
	{
		PatchUI ui = tableView.GetComponent<PatchUI>();
		float ar = (float)Screen.height / (float)Screen.width;
		if (Global._wideAspectRetio < ar)
		{
			ui._extent.x *= Global._wideAspectRetio / ar;
		}
		tableView._colWidth = ui._extent.x;
	}
}
