using WooparooAction;

/// <summary>
/// Opens a magic box from the bag: the server is asked to open it and sends what was inside; the
/// box leaves the bag through the bag tab that opened the popup.
/// </summary>
public class MagicBoxOpenPopup : UIBasePopup
{
	public void Show(GameData.Inventory.BagItem item, Bag bag)
	{
		WOOPAROOMT_REQ_EXCHANGE_IN_BAG action = new WOOPAROOMT_REQ_EXCHANGE_IN_BAG();
		action.unRequestTime = Timer.GetTimeStamp();
		action.unBagInstanceNo = item._instanceId;
		ActionManager.instance.Action(action);
		bag.RemoveBagItem(item);
	}
}
