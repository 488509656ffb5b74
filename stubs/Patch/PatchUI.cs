// Stand-in for the Patch UI library (a renderer), not the library itself. A click is made by the
// host through Click, as a touch on a control would be.
using UnityEngine;

public class PatchUI : PatchBehaviour
{
	public delegate void Handler(EventArgs args);

	/// <summary>
	/// Slot 0 takes control clicks, slot 2 draws table cells.
	/// </summary>
	public Handler[] _handlers = new Handler[4];
	public Vector2 _extent;

	public class EventArgs
	{
	}

	public class ControlArgs : EventArgs
	{
		public string name;
		public PatchTableView.Cell cell;
		internal PatchBlock _block;

		public T FindPiece<T>(string name) where T : PatchBlock.Piece, new()
		{
			return cell != null ? cell.FindPiece<T>(name) : _block.FindPiece<T>(name);
		}
	}

	public class CellArgs : EventArgs
	{
		public PatchTableView.Cell _cell;
		public PatchBlock block;
		public PatchBlock.Group group;

		public T FindPiece<T>(string name) where T : PatchBlock.Piece, new()
		{
			return _cell.FindPiece<T>(name);
		}
	}

	/// <summary>
	/// A touch on the named control, in a table cell or on this object's block.
	/// </summary>
	public void Click(string controlName, PatchTableView.Cell cell = null)
	{
		ControlArgs args = new ControlArgs();
		args.name = controlName;
		args.cell = cell;
		args._block = GetComponent<PatchBlock>();
		if (_handlers[0] != null)
		{
			_handlers[0](args);
		}
	}
}
