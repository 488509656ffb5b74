using UnityEngine;

/// <summary>
/// Pages of ONE_PAGE_COUNT rows, and the paging row of a table: previous and next buttons and up
/// to PAGE_BUTTON_COUNT page number buttons ("BtnPageNumber1" to "BtnPageNumber5", their numbers
/// in "BtnPageNumberN_Text").
/// </summary>
public class ListPaging
{
	const int PAGE_BUTTON_COUNT = 5;
	const int PAGING_FONT = 13;

	public int _currentPageNo = 1;
	public int ONE_PAGE_COUNT = 10;

	int _pageCount = 1;
	PatchUI.CellArgs _pagingCell;
	PatchBlock _pagingBlock;

	public void PagingFontInit()
	{
		PatchBehaviour._worker.LoadFont(PAGING_FONT);
	}

	/// <summary>
	/// The index of the first row of the current page.
	/// </summary>
	public uint GetPagingStartPos()
	{
		return (uint)((_currentPageNo - 1) * ONE_PAGE_COUNT);
	}

	/// <summary>
	/// A row shows either a friend or the paging controls; the calls that follow work on this row.
	/// </summary>
	public void PagingInit(PatchUI.CellArgs arg, PatchBlock pagingBlock, bool isShowFriendCell)
	{
		_pagingCell = arg;
		_pagingBlock = pagingBlock;
		PatchBlock.Control pagingGroup = arg.FindPiece<PatchBlock.Control>("PagingGroup");
		pagingGroup._frame._hidden = isShowFriendCell;
		pagingBlock.InvalidateControl(pagingGroup);
	}

	/// <summary>
	/// Numbers the page buttons around the current page for the given count of rows.
	/// </summary>
	public void ShowPagingBlock(int totalCount)
	{
		_pageCount = Mathf.Max(1, Mathf.CeilToInt((float)totalCount / ONE_PAGE_COUNT));
		int firstPage = Mathf.Max(1, Mathf.Min(_currentPageNo - PAGE_BUTTON_COUNT / 2, _pageCount - PAGE_BUTTON_COUNT + 1));
		for (int i = 0; i < PAGE_BUTTON_COUNT; i++)
		{
			int pageNo = firstPage + i;
			PatchBlock.Control button = _pagingCell.FindPiece<PatchBlock.Control>("BtnPageNumber" + (i + 1));
			PatchBlock.Text number = _pagingCell.FindPiece<PatchBlock.Text>("BtnPageNumber" + (i + 1) + "_Text");
			button._frame._hidden = pageNo > _pageCount;
			button._state = pageNo == _currentPageNo ? PatchBehaviour.Frame.State.Down : PatchBehaviour.Frame.State.Up;
			number.text = pageNo.ToString();
			_pagingBlock.InvalidateControl(button);
			_pagingBlock.InvalidateText(number);
		}
		EnableButton("BtnPagePrev", _currentPageNo > 1);
		EnableButton("BtnPageNext", _currentPageNo < _pageCount);
	}

	void EnableButton(string name, bool enable)
	{
		PatchBlock.Control button = _pagingCell.FindPiece<PatchBlock.Control>(name);
		button._state = enable ? PatchBehaviour.Frame.State.Up : PatchBehaviour.Frame.State.Disabled;
		_pagingBlock.InvalidateControl(button);
	}

	/// <summary>
	/// Moves to the page a paging control asks for; false when the page stays the same.
	/// </summary>
	public bool OnClickButton(PatchUI.ControlArgs arg)
	{
		int pageNo = _currentPageNo;
		if (arg.name == "BtnPagePrev")
		{
			pageNo--;
		}
		else if (arg.name == "BtnPageNext")
		{
			pageNo++;
		}
		else if (arg.name.StartsWith("BtnPageNumber"))
		{
			int.TryParse(arg.FindPiece<PatchBlock.Text>(arg.name + "_Text").text, out pageNo);
		}
		if (pageNo < 1 || pageNo > _pageCount || pageNo == _currentPageNo)
		{
			return false;
		}
		_currentPageNo = pageNo;
		return true;
	}

	/// <summary>
	/// Moves the previous and next buttons out by the width the row gained on each side.
	/// </summary>
	public void AdjustPagingControls(float extraWidth)
	{
		PatchBlock.Control prev = _pagingCell.FindPiece<PatchBlock.Control>("BtnPagePrev");
		PatchBlock.Control next = _pagingCell.FindPiece<PatchBlock.Control>("BtnPageNext");
		prev._frame._position.x -= extraWidth;
		next._frame._position.x += extraWidth;
		_pagingBlock.InvalidateControl(prev);
		_pagingBlock.InvalidateControl(next);
	}
}
