using UnityEngine;

/// <summary>
/// The message popup: one is shown at a time, the others wait their turn in PopupManager.
/// </summary>
public class CommonPopup : MonoBehaviour
{
	public static CommonPopup instance = null;

	public enum CLICK_BUTTON
	{
		OK,
		CANCEL,
		YES,
	}

	public enum BUTTON_TYPE
	{
		ONE,
		TWO,
	}

	public enum POPUP_TYPE
	{
		NORMAL,
		WARNING,
	}

	/// <summary>
	/// The popup on screen, null when none is.
	/// </summary>
	public PopupWindow _popup = null;

	void Awake()
	{
		instance = this;
	}

	public void Show(PopupWindow popup)
	{
		if (_popup == null)
		{
			_popup = popup;
		}
		else
		{
			PopupManager._waitingPopups.Add(popup);
		}
	}

	/// <summary>
	/// A button of the shown popup: it closes, the next waiting one shows, and the popup's action
	/// gets the button.
	/// </summary>
	public void OnClick(CLICK_BUTTON button)
	{
		PopupWindow clicked = _popup;
		_popup = null;
		if (PopupManager._waitingPopups.Count > 0)
		{
			_popup = PopupManager._waitingPopups[0];
			PopupManager._waitingPopups.RemoveAt(0);
		}
		if (clicked != null && clicked._onClickAction != null)
		{
			clicked._onClickAction(button);
		}
	}

	public void CloseAll()
	{
		_popup = null;
		PopupManager.Clear();
	}
}
