/*
 * Tests for the bag tab of the inventory. Each test seeds master data and bag items, opens the
 * screen with Open, and presses cell buttons and popup buttons. It then checks the drawn cell
 * pieces, the GameInfo counters and the requests that CaramelServer received. The constructor
 * registers seven goods type numbers with cached icons, a four-slot bag at serial 1, and player
 * level 10. Tests that need other sizes or levels overwrite these values before calling Open. Add
 * numbers items from 500 upward in insertion order, so requests can be matched to items by
 * instance id.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using WooparooAction;
using XDR;
using Xunit;
using Item = GameData.Inventory.BagItem;

public class BagTests : GameTest
{
	/// <summary>
	/// Position i gets type number i + 1 and the icon Item/goods(i + 1). The first test's expected
	/// icons tie each position to a kind of item, so reordering this array changes which goods icon
	/// that kind draws.
	/// </summary>
	static readonly uint[] GoodsIds = { 0xA3C161A, 0xE66D27A, 0x233F05A, 0x64D778A, 0x3A5FC1A, 0x441E18A, 0xA75978A };
	/// <summary>
	/// Creatures with this attribute still draw under their own name and icon when their etc is 1.
	/// They sell at the flat 1000 instead of their sellPrice of 300.
	/// </summary>
	const uint EVENT = (uint)Global.WOOPAROO_ATTRIBUTE.EVENT;
	/// <summary>
	/// Set by each Open; its cells are addressed as row 0, column = slot index.
	/// </summary>
	PatchTableView _table;
	/// <summary>
	/// PatchUI of the cell template, through which cell button clicks are routed.
	/// </summary>
	PatchUI _itemUI;
	GameData.Inventory.BagData _data;

	public BagTests()
	{
		MakeManagers();
		Make<CollectEffectManager>("CollectEffectManager");
		Make<Mountain>("MapMountain");
		for (int i = 0; i < GoodsIds.Length; i++)
		{
			// typenoList maps a goods id to its type number; inventoryResources maps that number
			// to a path Icon has already cached.
			MasterData.data.typenoList[GoodsIds[i]] = (ushort)(i + 1);
			MasterData.data.inventoryResources[(ushort)(i + 1)] = Icon("Item/goods" + (i + 1));
		}
		// With serialNo 1 this bag has four slots, which is why the goods test reads "4/4" with
		// four items.
		MasterData.data.bags[1] = new Master_Bag { size = 4 };
		_data = GameData.data._inventory._bag;
		_data.serialNo = 1;
		// Level 10 lets the level-10 creature stone through and refuses the level-11 one in the
		// altar test.
		GameData.data._playerInfo.level = 10;
	}

	static string Icon(string path)
	{
		// Writes a one-byte file under the bundle root so the asset lookup finds it. The returned
		// path is the unprefixed one that master data stores; its last segment plus "(Clone)" is
		// the icon name the assertions expect.
		Cache(Global.BUNDLE_ROOT + path + ".prefab", new byte[] { 1 });
		return path;
	}

	Bag Open()
	{
		// The inventory and the table are made inactive, given their blocks and UI in the setup
		// callback, then woken, as scene objects are.
		Inventory inventory = Make<Inventory>("Inventory", i => i.gameObject.AddComponent<PatchBlock>());
		_table = Make<PatchTableView>("ItemList", t => t.gameObject.AddComponent<PatchUI>());
		GameObject item = new GameObject("Item");
		item.transform.parent = _table.transform;
		item.AddComponent<PatchBlock>();
		_itemUI = item.AddComponent<PatchUI>();
		// The bag's table and inventory references are assigned before it wakes, so it can draw
		// into _table as soon as it starts. Callers read cells right after Open, so the frame step
		// runs before returning.
		Bag bag = Make<Bag>("Bag", b => { b._ItemList = _table; b._inventory = inventory; });
		bag.transform.parent = inventory.transform;
		EngineHost.Step();
		return bag;
	}

	Item Add(IMessage master, int count = 1, byte etc = 0)
	{
		// Ids come from the list size before the add: the first item is 500 and the second 501,
		// which the dung test relies on.
		Item item = new Item { _masterData = master, _itemCount = count, _etc = etc, _instanceId = 500 + (ulong)_data._items.Count };
		_data._items.Add(item);
		return item;
	}

	static Master_Wooparoo Creature(uint tid, uint attribute, byte level = 1)
	{
		// Registers the creature under its tid so lookups by key find it. It also caches an icon
		// named w plus the tid.
		Master_Wooparoo creature = new Master_Wooparoo { key_tid = tid, name = "Woopy" + tid, attributes = { attribute }, reqUserLevel = level, sellPrice = 300, resourcePath = Icon("Wooparoo/Mob/w" + tid) };
		MasterData.data.wooparoos[tid] = creature;
		return creature;
	}

	T Piece<T>(int col, string name) where T : PatchBlock.Piece, new()
	{
		return _table.GetCell(0, col).FindPiece<T>(name);
	}

	string IconIn(int col)
	{
		// Returns the name of the first object instantiated under the cell's Icon holder, or null
		// when the holder is empty, as it is for an empty slot.
		Transform holder = _table.GetCell(0, col)._virtual.transform.FindChild("Icon");
		return holder.childCount == 0 ? null : holder.GetChild(0).name;
	}

	void Click(string button, int col)
	{
		_itemUI.Click(button, _table.GetCell(0, col));
	}

	void Use(int col, CommonPopup.CLICK_BUTTON button = CommonPopup.CLICK_BUTTON.OK)
	{
		// Press the cell's use button, then answer the confirmation popup, with OK by default.
		Click("UseButton", col);
		ClickPopup(button);
	}

	/// <summary>
	/// The last request, once a frame has sent the queued actions.
	/// </summary>
	static T LastSent<T>() where T : IMessage, new()
	{
		EngineHost.Step();
		return Sent<T>().Last();
	}

	void AssertSentNothing()
	{
		// Stepping first means a request that was queued but not yet sent still fails the check.
		EngineHost.Step();
		Assert.Empty(CaramelServer.received);
	}

	[Fact]
	public void EachItemTypeDrawsItsSlotAndSlotsPastTheItemsDrawEmpty()
	{
		// Thirteen slots for twelve items leave column 12 as the one empty slot checked at the
		// end.
		MasterData.data.bags[1].size = 13;
		Add(new Master_Coupon { name = "Ticket", resourcePath = Icon("Item/ticket") }, 3);
		// Three creature entries: etc 0 draws the creature's name, etc 1 draws as a summon stone
		// with goods6, and etc 1 plus the event attribute draws Woopy9 and w9.
		Add(Creature(7, 3), 1, 0);
		Add(Creature(8, 3), 1, 1);
		Add(Creature(9, EVENT), 1, 1);
		// The decoration's y of 5 becomes the icon holder's local position (0, 5, 0), asserted
		// below for column 4.
		Add(new Master_Decoration { name = "Bench", resourcePath = Icon("Deco/bench"), y = 5, scale = 0.5f });
		// A count of 1500 is drawn with a group separator as "1,500".
		Add(new Master_Dung(), 1500);
		Add(new Master_Food(), 20);
		Add(new Master_Gem(), 7);
		Add(new Master_Manaball(), 900);
		Add(new Master_Ruby(), 2);
		// A magic stone with etc 0 draws its own name and count and takes its icon from
		// magicStone[key_tid]. The etc 1 stone draws as MagicBox with goods7 and no count.
		// magicStone[4] only has to exist before Open draws.
		Add(new Master_MagicStone { key_tid = 4, name = "Fire stone" }, 6, 0);
		MasterData.data.magicStone[4] = new Master_MagicStone { resourcePath = Icon("Item/fire") };
		Add(new Master_MagicStone { name = "Fire stone" }, 1, 1);
		Open();

		string[] names = { "Ticket", "Woopy7", Text("Inventory_SummonStoneName"), "Woopy9", "Bench", Text("Inventory_DungTitle"), Text("Inventory_FoodTitle"), Text("Inventory_GemTitle"), Text("Inventory_ManaballTitle"), Text("Inventory_RubyTitle"), "Fire stone", Text("MagicBox") };
		string[] icons = { "ticket", "w7", "goods6", "w9", "bench", "goods1", "goods2", "goods3", "goods4", "goods5", "fire", "goods7" };
		// A null entry means the count text must be hidden: only the coupon shows an "x" prefix,
		// and creatures, decoration and box show no count.
		string[] counts = { "x3", null, null, null, null, "1,500", "20", "7", "900", "2", "6", null };
		for (int col = 0; col < names.Length; col++)
		{
			Assert.Equal(names[col], Piece<PatchBlock.Text>(col, "Name").text);
			Assert.False(Piece<PatchBlock.Text>(col, "Name")._frame._hidden);
			Assert.Equal(icons[col] + "(Clone)", IconIn(col));
			PatchBlock.Text count = Piece<PatchBlock.Text>(col, "GoodsCount");
			Assert.Equal(counts[col] == null, count._frame._hidden);
			Assert.True(counts[col] == null || counts[col] == count.text);
			Assert.Equal(PatchBehaviour.Frame.State.NORMAL, Piece<PatchBlock.Control>(col, "UseButton")._state);
			// Selling is enabled only in columns 1 to 4, the three creatures and the bench. Every
			// other column shows the disabled sell overlay.
			bool sells = col >= 1 && col <= 4;
			Assert.Equal(sells ? PatchBehaviour.Frame.State.NORMAL : PatchBehaviour.Frame.State.DISABLED, Piece<PatchBlock.Control>(col, "SellButton")._state);
			Assert.Equal(sells, Piece<PatchBlock.Sprite>(col, "SellButton_Disable")._frame._hidden);
			Assert.True(Piece<PatchBlock.Sprite>(col, "ItemSlot_Empty")._frame._hidden);
		}
		Assert.Equal(new Vector3(0, 5, 0), _table.GetCell(0, 4)._virtual.transform.FindChild("Icon").localPosition);
		Assert.True(Piece<PatchBlock.Sprite>(0, "GoodsIcon")._frame._hidden);

		// An empty slot shows the empty sprite, hides background, name and count, disables use
		// with its overlay, and draws no icon.
		Assert.False(Piece<PatchBlock.Sprite>(12, "ItemSlot_Empty")._frame._hidden);
		Assert.True(Piece<PatchBlock.Sprite>(12, "ItemSlot_Bg")._frame._hidden);
		Assert.True(Piece<PatchBlock.Text>(12, "Name")._frame._hidden);
		Assert.True(Piece<PatchBlock.Text>(12, "GoodsCount")._frame._hidden);
		Assert.Equal(PatchBehaviour.Frame.State.DISABLED, Piece<PatchBlock.Control>(12, "UseButton")._state);
		Assert.False(Piece<PatchBlock.Sprite>(12, "UseButton_Disable")._frame._hidden);
		Assert.Null(IconIn(12));
	}

	[Fact]
	public void UsingGoodsAddsThemSendsTheExchangeAndRemovesTheItemAndCancelKeepsIt()
	{
		Item manaball = Add(new Master_Manaball(), 1500);
		Add(new Master_Gem(), 7);
		Add(new Master_Food(), 20);
		Add(new Master_Ruby(), 2);
		Open();
		Assert.Equal("4/4", Inventory.instance.GetComponent<PatchBlock>().FindPiece<PatchBlock.Text>("BagCount").text);

		// Cancel on the confirmation leaves all four items in place and sends no request.
		Click("UseButton", 0);
		Assert.Equal(string.Format(Text("Inventory_UseGoods"), Text("Inventory_ManaballTitle"), "1,500"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.CANCEL);
		Assert.Equal(4, _data._items.Count);
		AssertSentNothing();

		// Using the manaball credits GameInfo locally, sends the exchange with the item's instance
		// id, removes the item and updates both counters.
		Use(0);
		Assert.Equal(1500, GameInfo.instance._manaball);
		Assert.Equal(manaball._instanceId, LastSent<WOOPAROOMT_REQ_EXCHANGE_IN_BAG>().unBagInstanceNo);
		Assert.DoesNotContain(manaball, _data._items);
		Assert.Equal("3/4", Inventory.instance.GetComponent<PatchBlock>().FindPiece<PatchBlock.Text>("BagCount").text);
		Assert.Equal("1,500", Inventory.instance.GetComponent<PatchBlock>().FindPiece<PatchBlock.Text>("Manaball").text);
		// After the next frame the remaining items shift left, so the gem is in column 0 and
		// column 3 becomes empty.
		EngineHost.Step();
		Assert.Equal(Text("Inventory_GemTitle"), Piece<PatchBlock.Text>(0, "Name").text);
		Assert.False(Piece<PatchBlock.Sprite>(3, "ItemSlot_Empty")._frame._hidden);
		Assert.Null(IconIn(3));

		// Each later use is still column 0, since every removal shifts the list left: gem 7, food
		// 20, then ruby 2.
		Use(0);
		Use(0);
		Use(0);
		Assert.Equal(new long[] { 7, 20, 2 }, new[] { GameInfo.instance._gem, GameInfo.instance._food, GameInfo.instance._ruby });
		Assert.Empty(_data._items);
	}

	[Fact]
	public void DungIsRefusedByJarOneAndPastTheJarsMaxAndKept()
	{
		// Only serial 2 has a jar entry, with max 100; the jar starts at serial 1, where the dung
		// is refused.
		MasterData.data.roopaJar[2] = new Master_RoopaJar { max = 100 };
		GameData.RoopaJar jar = GameData.data._mapInfo._roopaJar;
		jar._serialNo = 1;
		Add(new Master_Dung(), 20);
		Open();

		Use(0);
		Assert.Equal(Text("Inventory_NotUseDung"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		jar._serialNo = 2;
		// 81 + 20 = 101 is over the max of 100, so the full-jar popup shows, the item stays and
		// the quantity is unchanged.
		jar._poopQuantity = 81;
		Use(0);
		Assert.Equal(Text("Inventory_FullRoopaJar"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Single(_data._items);
		Assert.Equal(81ul, jar._poopQuantity);
		AssertSentNothing();

		// 80 + 20 = 100 reaches the max exactly and is accepted, sending the exchange for item
		// 500.
		jar._poopQuantity = 80;
		Use(0);
		Assert.Equal(100ul, jar._poopQuantity);
		Assert.Empty(_data._items);
		Assert.Equal(500ul, LastSent<WOOPAROOMT_REQ_EXCHANGE_IN_BAG>().unBagInstanceNo);
	}

	[Fact]
	public void CouponsAddTheirTickets()
	{
		Add(new Master_Coupon { key_tid = (uint)MasterData.COUPON_TYPE.GACHATICKET, name = "Gacha", resourcePath = Icon("Item/ticket") }, 2);
		// The later coupons reuse Item/ticket, already cached by the first coupon's Icon call.
		Add(new Master_Coupon { key_tid = (uint)MasterData.COUPON_TYPE.PREMIUMGACHATICKET, name = "Premium", resourcePath = "Item/ticket" }, 1);
		Add(new Master_Coupon { key_tid = (uint)MasterData.COUPON_TYPE.FORTUNECOOKIE, name = "Cookie", resourcePath = "Item/ticket" }, 1);
		Open();

		Click("UseButton", 0);
		Assert.Equal(string.Format(Text("Inventory_UseGoods"), "Gacha", "2"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		// OK on the gacha confirmation leads to a second popup that must be closed before the next
		// use.
		Assert.Equal(Text("Inventory_GachaUse"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Use(0);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Use(0);
		Assert.Equal(Text("Inventory_FortuneCookieUse"), PopupText);
		// Gacha adds its item count of 2 and premium adds 1. The fortune cookie adds no coupon
		// entry, which leaves two entries.
		Assert.Equal(2, GameData.data._playerInfo._coupons[MasterData.COUPON_TYPE.GACHATICKET]);
		Assert.Equal(1, GameData.data._playerInfo._coupons[MasterData.COUPON_TYPE.PREMIUMGACHATICKET]);
		Assert.Equal(2, GameData.data._playerInfo._coupons.Count);
		Assert.Empty(_data._items);
	}

	[Fact]
	public void AMagicStoneIsUsedAndAMagicBoxIsOpenedInItsPopup()
	{
		MasterData.data.magicStone[4] = new Master_MagicStone { resourcePath = Icon("Item/fire") };
		Item box = Add(new Master_MagicStone { name = "Box" }, 1, 1);
		Add(new Master_MagicStone { key_tid = 4, name = "Fire stone" }, 6, 0);
		Open();

		// The box in column 0 opens MagicBoxOpenPopup without any confirmation, sends the exchange
		// and leaves the bag.
		Click("UseButton", 0);
		Assert.NotNull(GameObject.Find("MagicBoxOpenPopup(Clone)").GetComponent<MagicBoxOpenPopup>());
		Assert.Equal(box._instanceId, LastSent<WOOPAROOMT_REQ_EXCHANGE_IN_BAG>().unBagInstanceNo);
		Assert.DoesNotContain(box, _data._items);

		// The fire stone, now first, goes through the confirmation and then shows the stone-use
		// message with its name.
		Click("UseButton", 0);
		Assert.Equal(string.Format(Text("Inventory_UseGoods"), "Fire stone", "6"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal(string.Format(Text("Inventory_MagicStoneUse"), "Fire stone"), PopupText);
		Assert.Empty(_data._items);
	}

	[Fact]
	public void ACreatureStoneGoesToTheAltarUnlessItsLevelIsTooHighOrTheAltarIsFull()
	{
		GameData.Altar altar = GameData.data._mapInfo._altar;
		// An altar map object with capacity 1, so the second incubation later finds it full.
		MapObjectInfo altarObject = Mountain.instance.CreateMapObject("Altar", Icon("Map/altar"), 2, new Master_Altar { capacity = 1 }, altar, typeof(WooparooAltar));
		Add(Creature(7, 3, 11), 1, 1);
		Item stone = Add(Creature(8, 3, 10), 1, 1);
		Open();

		// Creature 7 needs level 11 against the player's 10, so a warning naming 11 shows and
		// nothing is sent.
		Click("UseButton", 0);
		Assert.Equal(string.Format(Text("PopupReqLevelWarning"), 11), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		AssertSentNothing();

		// The level-10 stone needs no confirmation. It sends the incubation with the new altar
		// stone's instance id, adds a SummonStone under the altar and closes the inventory on the
		// next frame.
		Click("UseButton", 1);
		WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG sent = LastSent<WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG>();
		Assert.Equal(stone._instanceId, sent.unBagInstanceNo);
		Assert.Equal(altar._stones.Single()._instanceId, sent.unStoneInsNo);
		Assert.True(altar._stones[0]._incubate);
		Assert.Equal(8, altar._stones[0]._serialNo);
		Assert.Single(altarObject.GetComponentsInChildren<SummonStone>());
		EngineHost.Step();
		Assert.True(Inventory.instance == null);

		// At level 11 creature 7 passes the level check, but the single altar place is taken, so
		// Altar_Full shows.
		GameData.data._playerInfo.level = 11;
		CaramelServer.received.Clear();
		Open();
		Click("UseButton", 0);
		Assert.Equal(Text("Altar_Full"), PopupText);
		AssertSentNothing();
		Assert.Single(altar._stones);
	}

	[Fact]
	public void ADecorationDroppedOnTheMapIsPlacedAsItsMirrorWhenTurnedAndGivesItsExpUpToTheLimit()
	{
		MasterData.data.setup.unMaxDecoCount = 1;
		Master_Decoration bench = new Master_Decoration { key_tid = 10, tidMirror = 11, direction = 0, name = "Bench", rewardExp = 30, reqUserLevel = 3, resourcePath = Icon("Deco/bench") };
		MasterData.data.decorations[10] = bench;
		MasterData.data.decorations[11] = new Master_Decoration { key_tid = 11, tidMirror = 10, direction = 1, name = "Bench R", rewardExp = 40, size = 2, resourcePath = Icon("Deco/bench_r") };
		Item item = Add(bench);
		Open();

		// Using a decoration closes the inventory on the next frame and waits for a drop on the
		// map.
		Click("UseButton", 0);
		EngineHost.Step();
		Assert.True(Inventory.instance == null);
		// A drop at (5, 7) with third argument 1 places the mirror, tid 11 "Bench R", and grants
		// its 40 exp rather than the bench's 30.
		Mountain.instance.OnDrop(5, 7, 1);
		WOOPAROOMT_REQ_PLACE_DECO_IN_BAG sent = LastSent<WOOPAROOMT_REQ_PLACE_DECO_IN_BAG>();
		GameData.Deco placed = GameData.data._mapInfo._decorations.Single();
		Assert.Equal(new ulong[] { item._instanceId, placed._instanceId, 11, 5, 7 }, new ulong[] { sent.unBagInstanceNo, sent.unInstanceNo, sent.unItemSerialNo, (ulong)sent.nX, (ulong)sent.nY });
		Assert.Equal(new int[] { 11, 5, 7 }, new int[] { placed._serialNo, placed._x, placed._y });
		MapObjectInfo info = Mountain.instance.GetMapObject<MapObjectInfo>(placed);
		Assert.Equal("Bench R", info.name);
		Assert.NotNull(info.GetComponent<Decoration>());
		Assert.Equal(40ul, GameInfo.instance._exp);
		EngineHost.Step();
		Assert.Equal("+40", info.transform.FindChild("XpEffect").GetComponent<PatchBlock>().FindPiece<PatchBlock.Text>("Amount").text);

		CaramelServer.received.Clear();
		Open();
		Click("UseButton", 0);
		// unMaxDecoCount of 1 is already reached, so this drop is refused with no request and no
		// exp.
		Mountain.instance.OnDrop(1, 1, 0);
		Assert.Equal(Text("Store_MaxDecoCount"), PopupText);
		AssertSentNothing();
		Assert.Single(GameData.data._mapInfo._decorations);
		Assert.Equal(40ul, GameInfo.instance._exp);

		Camera camera = Mountain.instance._mapCamera = Mountain.instance.gameObject.AddComponent<Camera>();
		Global.EnableMapCamera(false);
		Assert.False(camera.enabled);
		Global.EnableMapCamera(true);
		Assert.True(camera.enabled);
	}

	[Fact]
	public void SellingCreditsThePriceShownAndTheFlatPriceForEventAndStoneCreatures()
	{
		Add(Creature(7, 3), 1, 0);
		Add(Creature(8, 3), 1, 1);
		Add(Creature(9, EVENT), 1, 0);
		Add(new Master_Decoration { priceType = 1, sellPrice = 250, resourcePath = Icon("Deco/bench") });
		Open();

		long manaball = 0;
		// Items[0] is read each pass because each sale removes the first item. Prices are the
		// creature's 300, flat 1000 for the stone and the event creature, and the decoration's
		// 250, giving running totals of 300, 1300, 2300 and 2550.
		foreach (int price in new[] { 300, 1000, 1000, 250 })
		{
			ulong id = _data._items[0]._instanceId;
			Click("SellButton", 0);
			// Prices are formatted with "#,0", so 1000 appears as "1,000".
			Assert.Equal(string.Format(Text("Inventory_SellItem"), price.ToString("#,0")), PopupText);
			ClickPopup(CommonPopup.CLICK_BUTTON.OK);
			manaball += price;
			Assert.Equal(manaball, GameInfo.instance._manaball);
			Assert.Equal(id, LastSent<WOOPAROOMT_REQ_SELL_ITEM_IN_BAG>().unInstanceNo);
		}
		Assert.Empty(_data._items);
	}

	[Fact]
	public void TheBagGrowingRedrawsTheGridWhileTheTabIsShown()
	{
		MasterData.data.bags[2] = new Master_Bag { size = 6 };
		MasterData.data.bags[3] = new Master_Bag { size = 8 };
		Add(new Master_Gem(), 7);
		Bag bag = Open();

		// While the bag is shown, extending to serial 2 redraws six columns, and the new column 5
		// is empty.
		_data.Extend(2);
		Assert.Equal(6, _table._colCount);
		Assert.False(Piece<PatchBlock.Sprite>(5, "ItemSlot_Empty")._frame._hidden);

		// With the bag object inactive, growing to serial 3 leaves the table reporting no columns.
		bag.gameObject.SetActive(false);
		_data.Extend(3);
		Assert.Equal(0, _table._colCount);
	}
}
