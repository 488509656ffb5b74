using UnityEngine;
using XDR;

/// <summary>
/// Base of the inventory's tabs: the item table, the screen it is on, and the helpers that draw an
/// item's icon and count in a cell. A cell's icon is a model under the cell's object, in a holder
/// named "Icon"; the count is the cell's "GoodsCount" text beside its "GoodsIcon" sprite.
/// </summary>
public class BaseInventory : PatchBehaviour
{
	public PatchTableView _ItemList;
	public Inventory _inventory;
	Vector2 _scrollPos;

	protected void ResetScrollPos()
	{
		_scrollPos = Vector2.zero;
		_ItemList.UpdateTable(ref _scrollPos, false);
	}

	/// <summary>
	/// Shows the creature's model as the cell's icon; without show, the cell has no icon.
	/// </summary>
	protected void DisplayItemWooparooIcon(PatchUI.CellArgs arg, ushort tid, bool show)
	{
		SetIcon(arg, show ? MasterData.data.wooparoos[tid].resourcePath : string.Empty, 0f, 1f);
	}

	/// <summary>
	/// Shows the model at path as the cell's icon, raised by y and scaled; an empty path shows none.
	/// </summary>
	protected void DisplayItemIcon(PatchUI.CellArgs arg, string path, float y, float scale)
	{
		SetIcon(arg, path, y, scale);
	}

	protected void ShowGoodsCount(PatchUI.CellArgs arg, bool show)
	{
		PatchBlock.Text count = arg.FindPiece<PatchBlock.Text>("GoodsCount");
		count._frame._hidden = !show;
		arg.block.InvalidateFrame(count._frame);
		PatchBlock.Sprite icon = arg.FindPiece<PatchBlock.Sprite>("GoodsIcon");
		icon._frame._hidden = !show;
		arg.block.InvalidateFrame(icon._frame);
	}

	/// <summary>
	/// Items are counted as "x3"; goods show their amount beside the icon of their kind.
	/// </summary>
	protected void DisplayGoodsCount(PatchUI.CellArgs arg, IMessage master, int count, bool isItemCount)
	{
		PatchBlock.Text text = arg.FindPiece<PatchBlock.Text>("GoodsCount");
		text.text = (isItemCount ? "x" : string.Empty) + count.ToString("#,0");
		arg.block.InvalidateText(text);
		PatchBlock.Sprite icon = arg.FindPiece<PatchBlock.Sprite>("GoodsIcon");
		icon._frame._hidden = isItemCount;
		if (!isItemCount)
		{
			icon._map = UIAtlasMap.GetAttributeIndex(UIAtlasMap.ATTRIBUTE_TYPE.GoodsIcon, MasterData.data.typenoList[(uint)master.GetID()]);
		}
		arg.block.InvalidateSprite(icon);
	}

	/// <summary>
	/// A magic stone's amount shows the stone's own icon in place of the goods icon.
	/// </summary>
	protected void DisplayMagicStoneMiniIcon(PatchUI.CellArgs arg, IMessage master)
	{
		PatchBlock.Sprite icon = arg.FindPiece<PatchBlock.Sprite>("GoodsIcon");
		icon._map = UIAtlasMap.GetAttributeIndex(UIAtlasMap.ATTRIBUTE_TYPE.MagicStoneIcon, (int)((Master_MagicStone)master).key_tid);
		arg.block.InvalidateSprite(icon);
	}

	// Cells are reused, so the icon a cell had is taken away first.
	void SetIcon(PatchUI.CellArgs arg, string path, float y, float scale)
	{
		Transform cell = arg._cell._virtual.transform;
		Transform holder = cell.FindChild("Icon");
		if (holder == null)
		{
			holder = new GameObject("Icon").transform;
			holder.parent = cell;
		}
		for (int i = 0; i < holder.childCount; i++)
		{
			Destroy(holder.GetChild(i).gameObject);
		}
		holder.localPosition = new Vector3(0f, y, 0f);
		holder.localScale = new Vector3(scale, scale, scale);
		if (path == string.Empty)
		{
			return;
		}
		Object model = Global.LoadResourcePrefab(path);
		if (model != null)
		{
			Global.GameObjectInstantiate(model).transform.parent = holder;
		}
	}
}
