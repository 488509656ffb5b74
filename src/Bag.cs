/*
 * Shows the player's bag as a grid of PatchUI cells and handles the Use and Sell buttons on each
 * cell. OnEnable hooks the cell-draw and click handlers and sizes the grid to the bag's capacity,
 * and OnUpdateCell draws each cell according to the runtime type of the item's master data. Use
 * and Sell store the clicked item in _selectedItem and open a confirm popup or a placement mode.
 * The callback that follows (OnClickUseGoods, OnClickSellItem or OnUseDecoration) reads that
 * field, updates local state, sends a request through ActionManager and then clears it.
 * RemoveBagItem drops an item and forces every cell to redraw, and a Wooparoo is used by creating
 * a summon stone at the altar instead.
 */
using System;
using UnityEngine;
using WooparooAction;
using XDR;

/// <summary>
/// Works on the inherited _ItemList grid and _inventory owner, and reads bag contents from
/// GameData.data._inventory._bag.
/// </summary>
public class Bag : BaseInventory
{
    /// <summary>
    /// The bag item picked by the last Use or Sell click, kept until a popup or placement callback
    /// consumes it. A second click before confirming overwrites it, and a Cancel leaves it set.
    /// </summary>
    private GameData.Inventory.BagItem _selectedItem;
    /// <summary>
    /// Fixed manaball price used when selling a Wooparoo whose _etc is 1 or whose first attribute
    /// is EVENT, in place of the master-data sellPrice.
    /// </summary>
    private int _wooparooSellPrice = 1000;

    private void OnEnable()
    {
        // The panel is shared by several inventory types, so nothing is hooked up unless the
        // Inventory exists and is currently showing the bag.
        if (Inventory.instance == null
            || Inventory._inventoryType != Inventory.InventoryType.Bag)
            return;

        // Lets a change in bag capacity resize the grid while this panel is open, and OnDisable
        // clears it again.
        GameData.data._inventory._bag.onExtendBag = OnExtendBag;

        PatchUI ui = _ItemList.GetComponent<PatchUI>();
        // Slot 2 on the list's PatchUI receives the per-cell draw events.
        ui._handlers[2] = this.OnUpdateCell;
        
        ui = _ItemList.transform.FindChild("Item").GetComponent<PatchUI>();
        // Slot 0 on the "Item" template receives button clicks, which OnClickCell routes by
        // control name.
        ui._handlers[0] = this.OnClickCell;
                

        // The column count is the bag's capacity, not its item count, so the slots past the last
        // item are drawn empty. For example, a capacity of 12 with 5 items gives filled cells 0–4
        // and empty cells 5–11.
        uint size = MasterData.data.bags[GameData.data._inventory._bag.serialNo].size;
        _ItemList._colCount = (int)size;
        _ItemList.Invalidate();

        // The scroll position is reset after the column count changes, so the grid opens at its
        // start.
        ResetScrollPos();
    }

    private void OnDisable()
    {
        // The callback is cleared first so that a bag extension while the panel is hidden does not
        // resize this list.
        GameData.data._inventory._bag.onExtendBag = null;

        // When the panel switches to the GiftBox type, the grid is left as it is; every other case
        // empties it by setting the column count to zero.
        if (Inventory._inventoryType == Inventory.InventoryType.GiftBox)
            return;

        _ItemList._colCount = 0;
        _ItemList.Invalidate();
    }

    private void OnDestroy()
    {
        _ItemList = null;
    }

    /// <summary>
    /// Resets the three buttons on a cell to hidden OK and visible Use and Sell. Whether Use and
    /// Sell are enabled is set later by EnableUseButton and EnableSellButton.
    /// </summary>
    private void SetCellUI(PatchUI.CellArgs arg)
    {
        PatchBlock.Control okPiece = arg.FindPiece<PatchBlock.Control>("OkButton");
        okPiece._frame._hidden = true;
        PatchBlock.Control usePiece = arg.FindPiece<PatchBlock.Control>("UseButton");
        usePiece._frame._hidden = false;
        PatchBlock.Control sellPiece = arg.FindPiece<PatchBlock.Control>("SellButton");
        sellPiece._frame._hidden = false;

        arg.block.InvalidateControl(okPiece);
        arg.block.InvalidateControl(usePiece);
        arg.block.InvalidateControl(sellPiece);
    }

    /// <summary>
    /// Draws one cell, whose column is the bag item index. Every piece it touches is given an
    /// explicit hidden state on each call, so no state from an earlier item in this cell carries
    /// over: the day text and sticker are hidden, any animation is removed and the Wooparoo icon is
    /// cleared before the new content is drawn.
    /// </summary>
    public void OnUpdateCell(PatchUI.EventArgs inputArg)
    {   
        PatchUI.CellArgs arg = inputArg as PatchUI.CellArgs;
        SetCellUI(arg);        
        
        int cellIndex = arg._cell._col;

        PatchBlock.Text dayPiece = arg.FindPiece<PatchBlock.Text>("RemainingDay");
        dayPiece._frame._hidden = true;

        arg.block.InvalidateFrame(dayPiece._frame);

        PatchBlock.Sprite stickerPiece = arg.FindPiece<PatchBlock.Sprite>("NewSticker");
        stickerPiece._frame._hidden = true;

        arg.block.InvalidateFrame(stickerPiece._frame);

        // An Animation object left under the cell is destroyed, and its parent is moved to z -1000
        // with its scale reset to 1 before the cell is redrawn.
        Animation egg = arg._cell._virtual.GetComponentInChildren(typeof(Animation)) as Animation;
        
        if (egg != null)
        {
            egg.transform.parent.localPosition = new Vector3(0, 0, -1000);
            egg.transform.parent.localScale = new Vector3(1, 1, 1);
            UnityEngine.Object.Destroy(egg.gameObject);
        }
        
        // Passing tid 0 with false hides the Wooparoo icon; only the Wooparoo branch below turns
        // it back on.
        DisplayItemWooparooIcon(arg, 0, false);
        
        // An index at or beyond the item count is an empty slot. With 3 items, cell 3 and every
        // cell after it take this branch and show the empty sprite, with no name, disabled buttons
        // and no count.
        if (GameData.data._inventory._bag._items.Count == 0 
            || GameData.data._inventory._bag._items.Count <= cellIndex)
        {
            PatchBlock.Sprite itemSlot_Empty = arg.FindPiece<PatchBlock.Sprite>("ItemSlot_Empty");
            itemSlot_Empty._frame._hidden = false;

            arg.block.InvalidateFrame(itemSlot_Empty._frame);

            PatchBlock.Sprite itemSlot_Bg = arg.FindPiece<PatchBlock.Sprite>("ItemSlot_Bg");
            itemSlot_Bg._frame._hidden = true;

            arg.block.InvalidateFrame(itemSlot_Bg._frame);

            PatchBlock.Text name = arg.FindPiece<PatchBlock.Text>("Name");
            name._frame._hidden = true;

            arg.block.InvalidateFrame(name._frame);
            EnableUseButton(arg, false);
            EnableSellButton(arg, false);
            ShowGoodsCount(arg, false);

            return;
        }

        // Filled slot: the empty sprite is swapped for the background, and Use is enabled for
        // every item type.
        GameData.Inventory.BagItem bagItem = GameData.data._inventory._bag._items[cellIndex];
        PatchBlock.Sprite empty = arg.FindPiece<PatchBlock.Sprite>("ItemSlot_Empty");
        empty._frame._hidden = true;

        arg.block.InvalidateFrame(empty._frame);
        
        PatchBlock.Sprite bg = arg.FindPiece<PatchBlock.Sprite>("ItemSlot_Bg");
        bg._frame._hidden = false;

        arg.block.InvalidateFrame(bg._frame);        
        
        EnableUseButton(arg, true);             
        
        PatchBlock.Text nameInfo = arg.FindPiece<PatchBlock.Text>("Name");
        nameInfo._frame._hidden = false;
        string resourcePath = string.Empty;        


        // Dispatch on the runtime type of the master data. Each branch sets the name, whether a
        // count is shown, the icon and the Sell state, and only the Wooparoo and Decoration
        // branches enable Sell.
        if (bagItem._masterData is Master_Coupon)
        {
            Master_Coupon coupon = bagItem._masterData as Master_Coupon;            
            string name = coupon.name;
            resourcePath = coupon.resourcePath;

            nameInfo.text = name;
            ShowGoodsCount(arg, true);
            DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, true);                
            // The two numbers are a vertical offset and a scale, as the Decoration branch passes
            // deco.y and deco.scale in the same places.
            DisplayItemIcon(arg, resourcePath, 20.0f, 1.0f);
            EnableSellButton(arg, false);
        }            
        else if (bagItem._masterData is Master_Wooparoo)
        {
            ShowGoodsCount(arg, false);
            Master_Wooparoo wooparoo = bagItem._masterData as Master_Wooparoo;
            
            // Event Wooparoos and those with _etc 0 show their own name and Wooparoo icon. Any
            // other _etc shows the summon-stone string and a shared inventory icon.
            if (wooparoo.attributes[0] == (uint)Global.WOOPAROO_ATTRIBUTE.EVENT || bagItem._etc == 0)
            {
                nameInfo.text = wooparoo.name;
                DisplayItemWooparooIcon(arg, (ushort)wooparoo.key_tid, true);
            }
            else
            {
                string str = PatchBehaviour._worker.StringForKey("Inventory_SummonStoneName");
                nameInfo.text = str;

                // The icon path is found in two steps: a fixed key into typenoList gives a type
                // number, which indexes inventoryResources. The Dung, Food, Gem, Manaball, Ruby
                // and MagicBox branches use the same lookup with their own keys.
                ushort typeno = MasterData.data.typenoList[0x441E18A];
                string path = MasterData.data.inventoryResources[typeno];

                DisplayItemIcon(arg, path, 0.0f, 1.0f);
            }

            EnableSellButton(arg, true);
        }            
        else if (bagItem._masterData is Master_Decoration)
        {
            Master_Decoration deco = bagItem._masterData as Master_Decoration;
            nameInfo.text = deco.name;
            ShowGoodsCount(arg, false);
            // Decorations use their own resource path, offset and scale, so each decoration draws
            // at its own size.
            DisplayItemIcon(arg, deco.resourcePath, deco.y, deco.scale);
            EnableSellButton(arg, true);
        }
        else if (bagItem._masterData is Master_Dung)
        {
            string str = PatchBehaviour._worker.StringForKey("Inventory_DungTitle");
            nameInfo.text = str;
            ShowGoodsCount(arg, true);
            // The last argument is true only in the Coupon branch; every stackable goods branch
            // passes false.
            DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, false);
            
            ushort typeno = MasterData.data.typenoList[0xA3C161A];
            string path = MasterData.data.inventoryResources[typeno];
           
            DisplayItemIcon(arg, path, 20.0f, 1.0f);
            EnableSellButton(arg, false);
        }
        else if (bagItem._masterData is Master_Food)
        {
            string str = PatchBehaviour._worker.StringForKey("Inventory_FoodTitle");
            nameInfo.text = str;
            ShowGoodsCount(arg, true);
            DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, false);
            
            ushort typeno = MasterData.data.typenoList[0xE66D27A];
            string path = MasterData.data.inventoryResources[typeno];

            DisplayItemIcon(arg, path, 20.0f, 1.0f);
            EnableSellButton(arg, false);
        }
        else if (bagItem._masterData is Master_Gem)
        {
            string str = PatchBehaviour._worker.StringForKey("Inventory_GemTitle");
            nameInfo.text = str;
            ShowGoodsCount(arg, true);
            DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, false);

            ushort typeno = MasterData.data.typenoList[0x233F05A];
            string path = MasterData.data.inventoryResources[typeno];

            DisplayItemIcon(arg, path, 20.0f, 1.0f);
            EnableSellButton(arg, false);
        }
        else if (bagItem._masterData is Master_Manaball)
        {
            string str = PatchBehaviour._worker.StringForKey("Inventory_ManaballTitle");
            nameInfo.text = str;
            ShowGoodsCount(arg, true);
            DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, false);

            ushort typeno = MasterData.data.typenoList[0x64D778A];
            string path = MasterData.data.inventoryResources[typeno];

            DisplayItemIcon(arg, path, 20.0f, 1.0f);
            EnableSellButton(arg, false);
        }
        else if (bagItem._masterData is Master_Ruby)
        {
            string str = PatchBehaviour._worker.StringForKey("Inventory_RubyTitle");
            nameInfo.text = str;
            ShowGoodsCount(arg, true);
            DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, false);

            ushort typeno = MasterData.data.typenoList[0x3A5FC1A];
            string path = MasterData.data.inventoryResources[typeno];

            DisplayItemIcon(arg, path, 20.0f, 1.0f);
            EnableSellButton(arg, false);
        }
        else if (bagItem._masterData is Master_MagicStone)
        {
            Master_MagicStone stone = bagItem._masterData as Master_MagicStone;
            string path = string.Empty;
            
            // general magic stone
            if (bagItem._etc == 0)
            {
                ShowGoodsCount(arg, true);
                DisplayGoodsCount(arg, bagItem._masterData, bagItem._itemCount, false);   
                DisplayMagicStoneMiniIcon(arg, bagItem._masterData);
                EnableSellButton(arg, false);
                // The icon comes from the magicStone table entry for the stone's key_tid, while
                // the name comes from the bag item's own master data.
                path = MasterData.data.magicStone[stone.key_tid].resourcePath;
                nameInfo.text = stone.name;
            }
            // MagicBox
            else if (bagItem._etc == 1)
            {
                ShowGoodsCount(arg, false);
                EnableSellButton(arg, false);
                ushort typeno = MasterData.data.typenoList[0xA75978A];
                path = MasterData.data.inventoryResources[typeno];
                nameInfo.text = PatchBehaviour._worker.StringForKey("MagicBox");
            }
            
            // For an _etc other than 0 or 1, the path stays empty, and the name and count keep
            // whatever the earlier steps set.
            DisplayItemIcon(arg, path, 20.0f, 1.0f);
        }
        
        // The name is shrunk to fit 200 units before its frame is invalidated, so the redraw uses
        // the fitted size.
        Global.SetSizeToFit(nameInfo, arg.block, 200, true);
        arg.block.InvalidateFrame(nameInfo._frame);
    }

    /// <summary>
    /// Switches the Sell control between NORMAL and DISABLED and shows the disabled overlay sprite
    /// in the opposite case. Both pieces are invalidated so the change is drawn.
    /// </summary>
    private void EnableSellButton(PatchUI.CellArgs arg, bool enable)
    {
        if (enable)
        {
            PatchBlock.Control sellPiece = arg.FindPiece<PatchBlock.Control>("SellButton");
            sellPiece._state = Frame.State.NORMAL;
            arg.block.InvalidateControl(sellPiece);

            PatchBlock.Sprite disabledSell = arg.FindPiece<PatchBlock.Sprite>("SellButton_Disable");
            disabledSell._frame._hidden = true;
            arg.block.InvalidateFrame(disabledSell._frame);
        }
        else
        {
            PatchBlock.Control sellPiece = arg.FindPiece<PatchBlock.Control>("SellButton");
            sellPiece._state = Frame.State.DISABLED;
            arg.block.InvalidateControl(sellPiece);

            PatchBlock.Sprite disabledSell = arg.FindPiece<PatchBlock.Sprite>("SellButton_Disable");
            disabledSell._frame._hidden = false;
            arg.block.InvalidateFrame(disabledSell._frame);
        }
    }

    /// <summary>
    /// Same pattern as EnableSellButton, applied to the Use control and its disabled overlay.
    /// </summary>
    private void EnableUseButton(PatchUI.CellArgs arg, bool enable)
    {
        if (enable)
        {
            PatchBlock.Control usePiece = arg.FindPiece<PatchBlock.Control>("UseButton");
            usePiece._state = Frame.State.NORMAL;
            arg.block.InvalidateControl(usePiece);

            PatchBlock.Sprite disabledUse = arg.FindPiece<PatchBlock.Sprite>("UseButton_Disable");
            disabledUse._frame._hidden = true;
            arg.block.InvalidateFrame(disabledUse._frame);
        }
        else
        {
            PatchBlock.Control usePiece = arg.FindPiece<PatchBlock.Control>("UseButton");
            usePiece._state = Frame.State.DISABLED;
            arg.block.InvalidateControl(usePiece);

            PatchBlock.Sprite disabledUse = arg.FindPiece<PatchBlock.Sprite>("UseButton_Disable");
            disabledUse._frame._hidden = false;
            arg.block.InvalidateFrame(disabledUse._frame);
        }
    }
    
    public void OnClickCell(PatchUI.EventArgs inputArg)
    {
        PatchUI.ControlArgs arg = inputArg as PatchUI.ControlArgs;

        // The click sound plays for any control in the cell, including names the switch below
        // ignores.
        EffectSpeaker.instance.PlayButton();
        
        switch (arg.name)
        {
            case "UseButton":                
                UseItem(arg);
                break;    
            case "SellButton":
                SellItem(arg);
                break;
        }        
    }

    /// <summary>
    /// The cell column indexes the bag items directly. This relies on Use being enabled only on
    /// cells that hold an item, which OnUpdateCell ensures.
    /// </summary>
    private void UseItem(PatchUI.ControlArgs arg)
    {
        int cellIndex = arg.cell._col;
        GameData.Inventory.BagItem bagItem = GameData.data._inventory._bag._items[cellIndex];

        if (bagItem._masterData is Master_Coupon)
        {
            Master_Coupon coupon = bagItem._masterData as Master_Coupon;    
            string name = coupon.name;

            // Stored so that OnClickUseGoods can find the item after the user confirms the popup.
            _selectedItem = GameData.data._inventory._bag._items[cellIndex];
            PopupWindow popup = new PopupWindow();
            // The count is formatted with "#,0" grouping, so 1234 shows as "1,234".
            string str = string.Format(
                            PatchBehaviour._worker.StringForKey("Inventory_UseGoods"), 
                            name, 
                            _selectedItem._itemCount.ToString("#,0") 
                            );

            popup._text = str;
            popup._onClickAction = OnClickUseGoods;
            popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
            CommonPopup.instance.Show(popup);
        }            
        else if (bagItem._masterData is Master_Wooparoo)
        {
            Master_Wooparoo wooparoo = bagItem._masterData as Master_Wooparoo;
            
            // If the player's level is below the requirement, a warning with the required level is
            // shown and nothing else happens.
            if (wooparoo.reqUserLevel > GameData.data._playerInfo.level)
            {
                PopupWindow popup = new PopupWindow();
                popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
                popup._text = string.Format(PatchBehaviour._worker.StringForKey("PopupReqLevelWarning"), wooparoo.reqUserLevel);
                CommonPopup.instance.Show(popup);
                return;
            }            

            WooparooAltar woopy = Mountain.instance.GetMapObject<WooparooAltar>(GameData.data._mapInfo._altar);

            // If the altar's capacity check fails, the method returns with the bag unchanged.
            if (!woopy.IsCapacityCheck())
                return;

            // One timestamp is shared by the local stone and the request, so both record the same
            // incubation start.
            ulong currentTime = Timer.GetTimeStamp();
            ushort wooparooTID = (ushort)wooparoo.key_tid;
            ushort grades1 = (ushort)MasterData.data.wooparoos[wooparooTID].recommand1;
            ushort grades2 = (ushort)MasterData.data.wooparoos[wooparooTID].recommand2;

            // Uses the same condition as the icon choice in OnUpdateCell: an event Wooparoo or
            // _etc 0 creates the stone with enable set to false.
            bool enable = true;
            if (wooparoo.attributes[0] == (uint)Global.WOOPAROO_ATTRIBUTE.EVENT || bagItem._etc == 0)
                enable = false;

            // The stone is created locally first because the request needs its instance id.
            GameData.SummonStone stone = GameData.CreateSummonStoneInAltar(wooparooTID, currentTime, grades1, grades2, enable, false);

            WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG action = new WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG();
            action.unRequestTime = currentTime;
            action.unBagInstanceNo = bagItem._instanceId;
            action.unStoneInsNo = stone._instanceId;

            ActionManager.instance.Action(action);

            // The altar is refreshed to show the new stone, and then the whole inventory is
            // closed.
            woopy.UpdateStone(true);

            _inventory.DestroyInventory();
        }            
        else if (bagItem._masterData is Master_Decoration)
        {
            Master_Decoration deco = bagItem._masterData as Master_Decoration;
            
            if (deco.reqUserLevel > GameData.data._playerInfo.level)
            {
                PopupWindow popup = new PopupWindow();
                popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
                popup._text = string.Format(PatchBehaviour._worker.StringForKey("PopupReqLevelWarning"), deco.reqUserLevel);
                CommonPopup.instance.Show(popup);
                return;
            }

            // Placement is asynchronous, so the selection is stored for OnUseDecoration, which
            // PlaceForBuy invokes through the lambda with the chosen tile, master data and facing.
            // The inventory is closed right away so the map can be used for placement.
            _selectedItem = GameData.data._inventory._bag._items[cellIndex];
            Mountain.instance.PlaceForBuy(
                                            deco.resourcePath, 
                                            (int)deco.size, 
                                            deco as IMessage, 
                                            (x, y, masterData, direction) => OnUseDecoration(x, y, masterData, direction));
            _inventory.DestroyInventory();
        }
        else if (bagItem._masterData is Master_Dung 
                || bagItem._masterData is Master_Food 
                || bagItem._masterData is Master_Gem
                || bagItem._masterData is Master_Manaball
                || bagItem._masterData is Master_Ruby)
        {
            // All five stackable currencies share one confirm flow and differ only in the
            // localized title shown.
            _selectedItem = GameData.data._inventory._bag._items[cellIndex];
            string itemName = string.Empty;

            if (bagItem._masterData is Master_Dung)
                itemName = PatchBehaviour._worker.StringForKey("Inventory_DungTitle");
            else if (bagItem._masterData is Master_Food)
                itemName = PatchBehaviour._worker.StringForKey("Inventory_FoodTitle");
            else if (bagItem._masterData is Master_Gem)
                itemName = PatchBehaviour._worker.StringForKey("Inventory_GemTitle");
            else if (bagItem._masterData is Master_Manaball)
                itemName = PatchBehaviour._worker.StringForKey("Inventory_ManaballTitle");
            else if (bagItem._masterData is Master_Ruby)
                itemName = PatchBehaviour._worker.StringForKey("Inventory_RubyTitle");

            PopupWindow popup = new PopupWindow();
            string str = string.Format(
                            PatchBehaviour._worker.StringForKey("Inventory_UseGoods"),
                            itemName,
                            _selectedItem._itemCount.ToString("#,0")
                            );

            popup._text = str;
            popup._onClickAction = OnClickUseGoods;
            popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
            CommonPopup.instance.Show(popup);
        }
        else if (bagItem._masterData is Master_MagicStone)
        {
            // general magic stone
            if ( bagItem._etc == 0 )
            {
                Master_MagicStone stone = bagItem._masterData as Master_MagicStone;  
                string name = stone.name;

                _selectedItem = GameData.data._inventory._bag._items[cellIndex];
                PopupWindow popup = new PopupWindow();
                string str = string.Format(
                                PatchBehaviour._worker.StringForKey("Inventory_UseGoods"), 
                                name, 
                                _selectedItem._itemCount.ToString("#,0") 
                                );

                popup._text = str;
                popup._onClickAction = OnClickUseGoods;
                popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
                CommonPopup.instance.Show(popup);      
            }
            // MagicBox
            else if ( bagItem._etc == 1 )
            {
                // A MagicBox opens its own popup, loaded from resources and given the bag item and
                // this Bag, instead of the common confirm dialog.
                GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Inventory/MagicBoxOpenPopup")) as GameObject;
                obj.GetComponent<MagicBoxOpenPopup>().Show(GameData.data._inventory._bag._items[cellIndex], this);
            }
        }
    }

    /// <summary>
    /// Runs when the use popup is confirmed. It applies the stored item by type, then sends the
    /// exchange request and removes the item. A Cancel, or a Dung rejection, returns before the
    /// request, so the item stays in the bag.
    /// </summary>
    private void OnClickUseGoods(CommonPopup.CLICK_BUTTON btn)
    {
        if (btn == CommonPopup.CLICK_BUTTON.CANCEL)
            return;
        
        GameData.Inventory.BagItem bagItem = _selectedItem;

        if (bagItem._masterData is Master_Manaball)
        {
            // Currency items add their whole stack count, so a stack of 50 Gems adds 50 Gems.
            GameInfo.instance.AddManaball(bagItem._itemCount);
        }
        else if (bagItem._masterData is Master_Gem)
        {
            GameInfo.instance.AddGem(bagItem._itemCount);
        }
        else if (bagItem._masterData is Master_Food)
        {
            GameInfo.instance.AddFood(bagItem._itemCount);
        }
        else if (bagItem._masterData is Master_Dung)
        {
            GameData.RoopaJar jar = GameData.data._mapInfo._roopaJar;
            // A jar with serial number 1 refuses Dung: a popup is shown and nothing is sent or
            // removed.
            if (jar._serialNo == 1)
            {
                PopupWindow popup = new PopupWindow();
                popup._text = PatchBehaviour._worker.StringForKey("Inventory_NotUseDung");
                popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
                popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
                CommonPopup.instance.Show(popup);
                return; 
            }
            int max = (int)MasterData.data.roopaJar[jar._serialNo].max;
            // The whole stack must fit in the jar. With max 100 and 80 already stored, a stack of
            // 30 gives 110, which is rejected; a stack of 20 gives exactly 100, which is allowed.
            int dungCount = (int)jar._poopQuantity + bagItem._itemCount;

            if (max < dungCount)
            {
                PopupWindow popup = new PopupWindow();
                popup._text = PatchBehaviour._worker.StringForKey("Inventory_FullRoopaJar");
                popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
                CommonPopup.instance.Show(popup);
                return;
            }
            jar.AddPoop((ulong)bagItem._itemCount);
        }
        else if (bagItem._masterData is Master_Ruby)
        {
            GameInfo.instance.AddRuby(bagItem._itemCount);
        }
        else if (bagItem._masterData is Master_Coupon)
        {
            string str = string.Empty;
            Master_Coupon coupon = bagItem._masterData as Master_Coupon;

            // The fortune cookie only sets a message, and both gacha ticket types add their stack
            // count to the player's coupons. An unlisted key_tid leaves str empty, and the popup
            // below still shows.
            switch (coupon.key_tid)
            {
                case (int)MasterData.COUPON_TYPE.FORTUNECOOKIE:
                    {
                        str = PatchBehaviour._worker.StringForKey("Inventory_FortuneCookieUse");
                    }
                    break;
                case (int)MasterData.COUPON_TYPE.GACHATICKET:
                    {
                        GameData.data._playerInfo.AddCoupon(MasterData.COUPON_TYPE.GACHATICKET, bagItem._itemCount);
                        str = PatchBehaviour._worker.StringForKey("Inventory_GachaUse");
                    }
                    break;
                case (int)MasterData.COUPON_TYPE.PREMIUMGACHATICKET:
                    {
                        GameData.data._playerInfo.AddCoupon(MasterData.COUPON_TYPE.PREMIUMGACHATICKET, bagItem._itemCount);
                        str = PatchBehaviour._worker.StringForKey("Inventory_GachaUse");
                    }
                    break;
            }

            PopupWindow popup = new PopupWindow();
            popup._text = str;
            popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
            CommonPopup.instance.Show(popup);            
        }
        else if (bagItem._masterData is Master_MagicStone)
        {
            Master_MagicStone stone = bagItem._masterData as Master_MagicStone;            
            string str = string.Format(
							PatchBehaviour._worker.StringForKey("Inventory_MagicStoneUse"),
                            stone.name);
            
            PopupWindow popup = new PopupWindow();
            popup._text = str;
            popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
            CommonPopup.instance.Show(popup);
        }

        // Every path that reaches here, whatever the type, sends one exchange request for the bag
        // item's instance id.
        WOOPAROOMT_REQ_EXCHANGE_IN_BAG action = new WOOPAROOMT_REQ_EXCHANGE_IN_BAG();
        action.unRequestTime = Timer.GetTimeStamp();
        action.unBagInstanceNo = bagItem._instanceId;

        ActionManager.instance.Action(action);

        RemoveBagItem(bagItem);

        // Cleared last, because RemoveBagItem and the request above both still use the item.
        _selectedItem = null;
    }
    
    /// <summary>
    /// Removes the item from the bag data and then rebuilds the grid. Resetting the column count
    /// and invalidating it makes every cell redraw, so the items after the removed one move down a
    /// slot. The owning inventory's bag count and player info are refreshed afterwards.
    /// </summary>
    public void RemoveBagItem(GameData.Inventory.BagItem item)
    {
        GameData.data._inventory._bag.RemoveItem(item);

        uint size = MasterData.data.bags[GameData.data._inventory._bag.serialNo].size;
        _ItemList._colCount = (int)size;
        _ItemList.Invalidate();

        _inventory.UpdateBagCount();
        _inventory.UpdateMyInfo();
    }

    private void SellItem(PatchUI.ControlArgs arg)
    {
        int cellIndex = arg.cell._col;
        // Sell is enabled only for Wooparoo and Decoration cells, so only those two types are
        // expected here. Any other type would show a price of 0.
        _selectedItem = GameData.data._inventory._bag._items[cellIndex];

        int sellPrice = 0;
        GameData.Inventory.BagItem bagItem = _selectedItem;
        if (bagItem._masterData is Master_Wooparoo)
        {
            Master_Wooparoo wooparoo = bagItem._masterData as Master_Wooparoo;
            // The first test wins: _etc 1, or an EVENT first attribute, gives the fixed 1000; _etc
            // 0 gives the master sellPrice; any other _etc leaves 0. An event Wooparoo with _etc 0
            // therefore sells for 1000, not its sellPrice.
            if (bagItem._etc == 1 || wooparoo.attributes[0] == (uint)Global.WOOPAROO_ATTRIBUTE.EVENT)
            {
                sellPrice = _wooparooSellPrice;
            }
            else if (bagItem._etc == 0)
            {
                sellPrice = (int)wooparoo.sellPrice;
            }                
        }
        else if (bagItem._masterData is Master_Decoration)
        {
            Master_Decoration decoration = bagItem._masterData as Master_Decoration;
            // Decoration prices come from Global.GetDecorationSellPrice, which OnClickSellItem
            // calls again on confirm.
            sellPrice = (int)Global.GetDecorationSellPrice(decoration);
        }

        PopupWindow popup = new PopupWindow();

        string str = PatchBehaviour._worker.StringForKey("Inventory_SellItem");
        // The price shown uses "#,0" grouping, so 1000 displays as "1,000".
        popup._text = string.Format(str, sellPrice.ToString("#,0"));
        popup._onClickAction = OnClickSellItem;
        popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
        CommonPopup.instance.Show(popup);
    }

    /// <summary>
    /// The price is worked out again here by the same rules SellItem used, so the manaballs added
    /// match the amount shown in the popup.
    /// </summary>
    private void OnClickSellItem(CommonPopup.CLICK_BUTTON btn)
    {
        if (btn == CommonPopup.CLICK_BUTTON.CANCEL)
            return;

        GameData.Inventory.BagItem bagItem = _selectedItem;

        if (bagItem._masterData is Master_Wooparoo)
        {
            int sellPrice = 0;
            Master_Wooparoo wooparoo = bagItem._masterData as Master_Wooparoo;
            if (bagItem._etc == 1 || wooparoo.attributes[0] == (uint)Global.WOOPAROO_ATTRIBUTE.EVENT)
            {
                sellPrice = _wooparooSellPrice;
            }
            else if (bagItem._etc == 0)
            {
                sellPrice = (int)wooparoo.sellPrice;
            }            
            GameInfo.instance.AddManaball(sellPrice);
        }
        else if (bagItem._masterData is Master_Decoration)
        {
            Master_Decoration decoration = bagItem._masterData as Master_Decoration;
            uint sellPrice = Global.GetDecorationSellPrice(decoration);
            GameInfo.instance.AddManaball((int)sellPrice);
        }

        // The sell request names the item through unInstanceNo, where the use and place requests
        // use unBagInstanceNo.
        WOOPAROOMT_REQ_SELL_ITEM_IN_BAG action = new WOOPAROOMT_REQ_SELL_ITEM_IN_BAG();
        action.unRequestTime = Timer.GetTimeStamp();
        action.unInstanceNo = bagItem._instanceId;

        ActionManager.instance.Action(action);

        RemoveBagItem(bagItem);

        _selectedItem = null;
    }

    /// <summary>
    /// Called by map placement with the chosen tile coordinates, the decoration's master data and
    /// the facing the player picked.
    /// </summary>
    private void OnUseDecoration(int x, int y, IMessage masterData, byte direction)
    {
        // The placement is rejected once the map already holds the configured maximum. With a
        // limit of 50, a 50th decoration already placed blocks this one.
        if (MasterData.data.setup.unMaxDecoCount <= GameData.data._mapInfo._decorations.Count)
        {
            PopupWindow popup = new PopupWindow();
            popup._text = PatchBehaviour._worker.StringForKey("Store_MaxDecoCount");
            popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
            popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
            CommonPopup.instance.Show(popup);
            return;
        }

        Master_Decoration deco = masterData as Master_Decoration;
        ushort tid = (ushort)deco.key_tid;
        ulong currentTime = Timer.GetTimeStamp();

        // A different facing switches to the mirrored tid and its master record. The request, the
        // local Deco and the map object all then use the mirrored variant.
        if (deco.direction != direction)
        {
            tid = (ushort)deco.tidMirror;
            deco = MasterData.data.decorations[tid];
        }

        WOOPAROOMT_REQ_PLACE_DECO_IN_BAG action = new WOOPAROOMT_REQ_PLACE_DECO_IN_BAG();
        action.unRequestTime = currentTime;
        // The new instance id is made locally and reused for GameData.Deco below, so the request
        // and the local object share one id.
        action.unInstanceNo = ObjectManager.CreateInstanceID(typeof(GameData.Deco));
        action.unBagInstanceNo = _selectedItem._instanceId;
        action.unItemSerialNo = tid;
        // The request carries the coordinates as signed bytes and the local record as unsigned
        // bytes, so the two agree for values from 0 to 127.
        action.nX = (sbyte)x;
        action.nY = (sbyte)y;

        ActionManager.instance.Action(action);

        GameData.Deco data = new GameData.Deco(action.unInstanceNo);
        data.Create(tid, (byte)x, (byte)y);

        MapObjectInfo info = Mountain.instance.CreateMapObject(
                                        deco.name,
                                        deco.resourcePath,
                                        deco.size,
                                        deco,
                                        data,
                                        typeof(Decoration));

        // Placing a decoration grants its experience, and the same amount is shown as an Xp effect
        // on the new map object.
        uint addExp = Global.GetDecorationExp(deco);
        GameInfo.instance.AddExp(addExp);

        CollectEffectManager.instance.AttachEffect(CollectEffectManager.EffectType.Xp, info.gameObject, (int)addExp, 0.0f);

        _selectedItem = null;
    }    

    /// <summary>
    /// Called through the bag's onExtendBag callback set in OnEnable. It reads the size for the
    /// current bag serial number again and resizes the grid, so new slots show up as empty cells.
    /// </summary>
    private void OnExtendBag()
    {
        uint size = MasterData.data.bags[GameData.data._inventory._bag.serialNo].size;
        _ItemList._colCount = (int)size;
        _ItemList.Invalidate();
    }
}
