using System;
using UnityEngine;

/// <summary>
/// The player's resource counters as the game screen shows them. A spend that is more than the
/// player has is refused with the popup that offers to buy more.
/// </summary>
public class GameInfo : MonoBehaviour
{
	public static GameInfo instance = null;
	public static bool _enableCGP = false;

	public long _manaball;
	public long _gem;
	public long _ruby;
	public long _food;
	public ulong _exp;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Whether the change (negative for a spend) leaves the counter at zero or more.
	/// </summary>
	public static bool EnoughManaball(int change)
	{
		return instance._manaball + change >= 0;
	}

	public static bool EnoughGem(int change)
	{
		return instance._gem + change >= 0;
	}

	public static bool EnoughRuby(int change)
	{
		return instance._ruby + change >= 0;
	}

	public bool AddManaball(int change, Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop = null)
	{
		return Add(ref _manaball, change, "BuyManaballPopup", onClickGotoCashShop);
	}

	public bool AddGem(int change, Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop = null)
	{
		return Add(ref _gem, change, "BuyGemPopup", onClickGotoCashShop);
	}

	public bool AddRuby(int change, Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop = null)
	{
		return Add(ref _ruby, change, "BuyRubyPopup", onClickGotoCashShop);
	}

	bool Add(ref long counter, int change, string buyPopupKey, Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop)
	{
		if (counter + change < 0)
		{
			ShowBuyResourcePopup(buyPopupKey, onClickGotoCashShop, null);
			return false;
		}
		counter += change;
		return true;
	}

	public void AddFood(int change)
	{
		_food = Math.Max(0, _food + change);
	}

	public void AddExp(uint exp)
	{
		_exp += exp;
	}

	/// <summary>
	/// Asks whether to buy more of a resource; OK opens the cash shop.
	/// </summary>
	public void ShowBuyResourcePopup(string textKey, Action<CommonPopup.CLICK_BUTTON> onClickGotoCashShop, Shop.ShopClosedDelegate shopClosedDelegate)
	{
		PopupWindow popup = new PopupWindow();
		popup._text = PatchBehaviour._worker.StringForKey(textKey);
		popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
		popup._onClickAction = (CommonPopup.CLICK_BUTTON btn) =>
		{
			if (onClickGotoCashShop != null)
			{
				onClickGotoCashShop(btn);
			}
			if (btn != CommonPopup.CLICK_BUTTON.CANCEL)
			{
				Global.ShowCashShop(shopClosedDelegate);
			}
		};
		CommonPopup.instance.Show(popup);
	}
}
