using System;

/// <summary>
/// What a common popup shows and what its buttons do.
/// </summary>
public class PopupWindow
{
	public string _text = string.Empty;
	public CommonPopup.BUTTON_TYPE _buttonType = CommonPopup.BUTTON_TYPE.ONE;
	public CommonPopup.POPUP_TYPE _popupType = CommonPopup.POPUP_TYPE.NORMAL;
	public Action<CommonPopup.CLICK_BUTTON> _onClickAction;
}
