using UnityEngine;

/// <summary>
/// The inventory screen: the tab shown (bag or gift box), the bag's fill and the player's
/// resources, on the screen's PatchBlock.
/// </summary>
public class Inventory : MonoBehaviour
{
	public static Inventory instance = null;
	public static InventoryType _inventoryType = InventoryType.Bag;

	public enum InventoryType
	{
		Bag,
		GiftBox,
	}

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		UpdateBagCount();
		UpdateMyInfo();
	}

	/// <summary>
	/// The items in the bag over its capacity, as "12/20".
	/// </summary>
	public void UpdateBagCount()
	{
		GameData.Inventory.BagData bag = GameData.data._inventory._bag;
		SetText("BagCount", bag._items.Count + "/" + MasterData.data.bags[bag.serialNo].size);
	}

	public void UpdateMyInfo()
	{
		SetText("Manaball", GameInfo.instance._manaball.ToString("#,0"));
		SetText("Gem", GameInfo.instance._gem.ToString("#,0"));
		SetText("Ruby", GameInfo.instance._ruby.ToString("#,0"));
	}

	public void DestroyInventory()
	{
		Destroy(gameObject);
	}

	void SetText(string pieceName, string text)
	{
		PatchBlock block = GetComponent<PatchBlock>();
		PatchBlock.Text piece = block.FindPiece<PatchBlock.Text>(pieceName);
		piece.text = text;
		block.InvalidateText(piece);
	}
}
