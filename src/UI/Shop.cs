using UnityEngine;

/// <summary>
/// The shop screen; the cash shop is one of its tabs.
/// </summary>
public class Shop : MonoBehaviour
{
	public static Shop instance = null;

	public delegate void ShopClosedDelegate();

	public bool _isCashShop = false;
	/// <summary>
	/// The friend that gems bought now go to; 0 when they are the player's.
	/// </summary>
	public ulong _giftFriendUsn = 0;
	public string _giftFriendNick = string.Empty;
	ShopClosedDelegate _onClosed;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (_onClosed != null)
		{
			_onClosed();
		}
	}

	public static void ShowCashShop(ShopClosedDelegate onClosed)
	{
		Shop shop = (Instantiate(Resources.Load("Shop/Shop")) as GameObject).GetComponent<Shop>();
		shop._onClosed = onClosed;
		shop.ChangeToCashShop();
	}

	public static void ShowCashShopForGemGift(ulong friendUsn, string friendNick)
	{
		ShowCashShop(null);
		instance._giftFriendUsn = friendUsn;
		instance._giftFriendNick = friendNick;
	}

	public void ChangeToCashShop()
	{
		_isCashShop = true;
	}
}
