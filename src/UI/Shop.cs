using UnityEngine;

/// <summary>
/// The shop screen; the cash shop is one of its tabs.
/// </summary>
public class Shop : MonoBehaviour
{
	public static Shop instance = null;

	public delegate void ShopClosedDelegate();

	public bool _isCashShop = false;
	ShopClosedDelegate _onClosed;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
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

	public void ChangeToCashShop()
	{
		_isCashShop = true;
	}
}
