// Stand-in for the Patch UI library (a renderer), not the library itself. The table's template
// blocks are the PatchBlocks on its child objects; each cell keeps its own copy of their pieces.
using System.Collections.Generic;
using UnityEngine;

public class PatchTableView : PatchBehaviour
{
	public class CellGroup
	{
		public PatchBehaviour _patcher;
	}

	public class Cell
	{
		public int _row;
		public int _col;
		public GameObject _virtual;
		public List<CellGroup> _groups = new List<CellGroup>();
		PatchBlock.Group _pieces = new PatchBlock.Group();

		public T FindPiece<T>(string name) where T : PatchBlock.Piece, new()
		{
			return _pieces.FindPiece<T>(name);
		}
	}

	public int _rowCount = 1;
	public int _colCount = 1;
	public float _colWidth;
	public PatchUI _ui;
	Dictionary<long, Cell> _cells = new Dictionary<long, Cell>();

	public Cell GetCell(int row, int col)
	{
		Cell cell;
		long key = ((long)row << 32) | (uint)col;
		if (!_cells.TryGetValue(key, out cell))
		{
			cell = new Cell();
			cell._row = row;
			cell._col = col;
			cell._virtual = new GameObject("Cell " + row + "," + col);
			cell._virtual.transform.parent = transform;
			for (int i = 0; i < transform.childCount; i++)
			{
				PatchBlock template = transform.GetChild(i).GetComponent<PatchBlock>();
				if (template != null)
				{
					CellGroup group = new CellGroup();
					group._patcher = template;
					cell._groups.Add(group);
				}
			}
			_cells[key] = cell;
		}
		return cell;
	}

	/// <summary>
	/// Draws every cell through the cell handler.
	/// </summary>
	public void Invalidate()
	{
		for (int row = 0; row < _rowCount; row++)
		{
			for (int col = 0; col < _colCount; col++)
			{
				Invalidate(row, col);
			}
		}
	}

	public void Invalidate(int row, int col)
	{
		if (_ui == null)
		{
			_ui = GetComponent<PatchUI>();
		}
		if (_ui == null || _ui._handlers[2] == null || row >= _rowCount || col >= _colCount)
		{
			return;
		}
		PatchUI.CellArgs args = new PatchUI.CellArgs();
		args._cell = GetCell(row, col);
		if (args._cell._groups.Count > 0)
		{
			args.block = (PatchBlock)args._cell._groups[0]._patcher;
			args.group = args.block._group;
		}
		_ui._handlers[2](args);
	}

	/// <summary>
	/// Keeps the scroll position within the table and redraws it.
	/// </summary>
	public void UpdateTable(ref Vector2 scroll, bool animate)
	{
		scroll.x = Mathf.Clamp(scroll.x, 0f, 1f);
		scroll.y = Mathf.Clamp(scroll.y, 0f, 1f);
		Invalidate();
	}
}

public class PatchScrollView : PatchBehaviour
{
	public Vector2 _scroll;
	public int _invalidateCount;

	public void Invalidate()
	{
		_invalidateCount++;
	}
}
