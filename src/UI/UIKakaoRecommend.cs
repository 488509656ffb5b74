using System;
using System.Collections.Generic;
using XDR.game;

/// <summary>
/// Inviting messenger contacts: who was invited, the invite window and the reward popup.
/// </summary>
public static class UIKakaoRecommend
{
	/// <summary>
	/// The users invited so far, by user number; null until the server has said.
	/// </summary>
	public static Dictionary<ulong, ulong> _friendInviteInfo = null;
	public static int _todayInviteCount = 0;

	/// <summary>
	/// Asks whether to invite the friend; its invite button answers OK.
	/// </summary>
	public static void ShowInviteFriendWindow(FriendListInfo friendInfo, int index, Action<CommonPopup.CLICK_BUTTON> onClick, ref int selectedIndex)
	{
		selectedIndex = index;
		PopupWindow popup = new PopupWindow();
		popup._text = string.Format(PatchBehaviour._worker.StringForKey("InviteFriendWindow"), Global.FilterTag(friendInfo.strNick));
		popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
		popup._onClickAction = btn => onClick(btn == CommonPopup.CLICK_BUTTON.YES ? CommonPopup.CLICK_BUTTON.OK : btn);
		CommonPopup.instance.Show(popup);
	}

	/// <summary>
	/// Gives the reward and says what it was.
	/// </summary>
	public static void ShowRewardPopup(WOOPAROOMT_REWARD_INFO reward)
	{
		Global.AddRewardImmediatly(reward.unItemTypeNo, reward.nCount, reward.unItemSerialNo);
		PopupWindow popup = new PopupWindow();
		popup._text = string.Format(PatchBehaviour._worker.StringForKey("InviteReward"), reward.nCount);
		CommonPopup.instance.Show(popup);
	}
}
