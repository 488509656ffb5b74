/*
 * Tests the screen that lists a visited player's friends in pages of ten. The constructor sets the
 * player as member 1 and the land host as 500. It builds the screen inside its setup callback with
 * a table holding Cell and Paging templates, then steps once so the first page request is sent.
 * Tests feed replies through DeliverPage or Deliver and read cell pieces, popups, notices and the
 * requests gathered by Sent.
 */
using System.Linq;
using UnityEngine;
using XDR.game;
using Xunit;

public class FriendFriendListTests : GameTest
{
	const ulong HOST = 500;
	const ulong ME = 1;
	FriendFriendList _screen;
	PatchTableView _table;

	public FriendFriendListTests()
	{
		MakeManagers();
		GameData.data._playerInfo._memberNo = ME;
		GameData.data._landHostInfo._memberNo = HOST;
		_screen = Make<FriendFriendList>("FriendFriendList", screen =>
		{
			screen.gameObject.AddComponent<UIWaitingImage>();
			_table = Table(screen.transform, screen.OnCell, screen.OnClickButton, "Cell", "Paging");
			// The table's 800 width is what each cell's BG_Normal background is stretched to.
			_table.GetComponent<PatchUI>()._extent.x = 800;
			screen._cellBlock = _table.transform.FindChild("Cell").GetComponent<PatchBlock>();
		});
		EngineHost.Step();
	}

	static WOOPAROOMT_FRIEND_INFO Friend(ulong usn, ushort level)
	{
		WOOPAROOMT_FRIEND_INFO info = new WOOPAROOMT_FRIEND_INFO();
		info.unUSN = usn;
		info.strNick = "user" + usn;
		info.unUserLevel = level;
		return info;
	}

	/// <summary>
	/// friends must hold at least one entry. The first becomes a game mate at level 30 and the rest
	/// plain friends at level 7, and game mates are drawn first.
	/// </summary>
	void DeliverPage(uint total, params ulong[] friends)
	{
		WOOPAROOMT_RES_FRIEND_LIST_PAGE page = new WOOPAROOMT_RES_FRIEND_LIST_PAGE();
		page.unTotalGameFriendCount = total;
		page.gameMateList.Add(Friend(friends[0], 30));
		foreach (ulong usn in friends.Skip(1))
		{
			page.friendList.Add(Friend(usn, 7));
		}
		Deliver(page);
	}

	/// <summary>
	/// The list is one column wide, so each row is one friend, or the paging row.
	/// </summary>
	T Piece<T>(int row, string name) where T : PatchBlock.Piece, new()
	{
		return _table.GetCell(row, 0).FindPiece<T>(name);
	}

	void Click(int row, string control)
	{
		TemplateUI(_table, "Cell").Click(control, _table.GetCell(row, 0));
	}

	[Fact]
	public void ShowAsksForTheFirstPageAndDrawsTheReply()
	{
		WOOPAROOMT_REQ_FRIEND_LIST_PAGE request = Sent<WOOPAROOMT_REQ_FRIEND_LIST_PAGE>().Single();
		// The first request asks for the host's friends from offset 0, ten at a time, and shows
		// the waiting image until the reply.
		Assert.Equal(new ulong[] { HOST, 0, 10 }, new ulong[] { request.unUSN, request.unOffset, request.unCount });
		Assert.Equal(0, _table._rowCount);
		Assert.True(_screen.GetComponent<UIWaitingImage>().IsShow());

		// Friend 12 is already a game mate of the player: its row hides the add button and shows
		// the game-mate icon. The player's own row hides both add and visit.
		FriendListInfo known = new FriendListInfo();
		known._isGameMate = true;
		MyFriendList._friendList[12] = known;
		DeliverPage(3, 11, 12, ME);
		Assert.False(_screen.GetComponent<UIWaitingImage>().IsShow());
		Assert.Equal(3, _table._rowCount);
		Assert.Equal(new[] { "user11", "user12", "user1" }, Enumerable.Range(0, 3).Select(row => Piece<PatchBlock.Text>(row, "IdText")._text));
		Assert.Equal("30", Piece<PatchBlock.Text>(0, "LevelText")._text);
		Assert.Equal(new[] { false, true, true }, Enumerable.Range(0, 3).Select(row => Piece<PatchBlock.Control>(row, "BtnAddFriend")._frame._hidden));
		Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(row => Piece<PatchBlock.Control>(row, "BtnVisitFriend")._frame._hidden));
		Assert.False(Piece<PatchBlock.Sprite>(1, "GameMateIcon")._frame._hidden);
		Assert.True(Piece<PatchBlock.Sprite>(0, "GameMateIcon")._frame._hidden);
		// Three friends of three total fit one page, so no paging is shown. One photo request is
		// made per row.
		Assert.True(Piece<PatchBlock.Control>(0, "PagingGroup")._frame._hidden);
		Assert.Equal(800f, Piece<PatchBlock.Sprite3>(0, "BG_Normal")._width);
		Assert.Equal(3, PhotoHost.requests.Count);
		Assert.Equal(PhotoManager.instance.GetPhotoInfo(PhotoManager.PhotoKind.Picture, 12)._textureIndex, Piece<PatchBlock.Sprite>(1, "Picture")._texture);
	}

	[Fact]
	public void MoreThanAPageAddsThePagingRow()
	{
		// 23 friends at ten per page give three page buttons, so the fourth is hidden. An eleventh
		// paging row follows the ten friends, and prev is disabled on page 1.
		DeliverPage(23, Enumerable.Range(100, 10).Select(i => (ulong)i).ToArray());
		Assert.Equal(11, _table._rowCount);
		Assert.False(Piece<PatchBlock.Control>(10, "PagingGroup")._frame._hidden);
		Assert.True(Piece<PatchBlock.Control>(10, "BtnAddFriend")._frame._hidden);
		Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(1, 3).Select(i => Piece<PatchBlock.Text>(10, "BtnPageNumber" + i + "_Text")._text));
		Assert.True(Piece<PatchBlock.Control>(10, "BtnPageNumber4")._frame._hidden);
		Assert.Equal(PatchBehaviour.Frame.State.Disabled, Piece<PatchBlock.Control>(10, "BtnPagePrev")._state);
	}

	[Fact]
	public void ErrorReplyShowsTheNetworkPopup()
	{
		WOOPAROOMT_RES_FRIEND_LIST_PAGE page = new WOOPAROOMT_RES_FRIEND_LIST_PAGE();
		page.unError = 7;
		Deliver(page);
		// The error code is appended on a new line after the network error text.
		Assert.Equal(Text("Error_Network_ReceiveData") + "\nErrorCode :7", PopupText);
		Assert.Equal(0, _table._rowCount);
	}

	[Fact]
	public void AddWaitsForTheReplyAndThenSaysSo()
	{
		DeliverPage(2, 11, 12);
		// The add request uses add type 1 and disables only the clicked row's button while the
		// reply is awaited.
		Click(1, "BtnAddFriend");
		WOOPAROOMT_REQ_ADD_FRIEND add = Sent<WOOPAROOMT_REQ_ADD_FRIEND>().Single();
		Assert.Equal(12ul, add.unFriendUSN);
		Assert.Equal(1, add.unAddType);
		Assert.Equal(PatchBehaviour.Frame.State.DISABLED, Piece<PatchBlock.Control>(1, "BtnAddFriend")._state);
		Assert.Equal(PatchBehaviour.Frame.State.ENABLED, Piece<PatchBlock.Control>(0, "BtnAddFriend")._state);

		WOOPAROOMT_RES_ADD_FRIEND failed = new WOOPAROOMT_RES_ADD_FRIEND();
		failed.unError = 3;
		failed.unFriendUSN = 12;
		// A failed reply shows no notice. The successful reply names the friend in the notice,
		// stores them as a normal friend and marks them new.
		Deliver(failed);
		Assert.Equal("", UISimpleNoti.instance._text);
		WOOPAROOMT_RES_ADD_FRIEND added = new WOOPAROOMT_RES_ADD_FRIEND();
		added.unFriendUSN = 12;
		Deliver(added);
		Assert.Equal(string.Format(Text("AddRecommendFriend"), "user12"), UISimpleNoti.instance._text);
		Assert.Equal("user12", MyFriendList.GetFriendInfo(12).strNick);
		Assert.True(MyFriendList.isMyNormalFriend(12));
		Assert.True(UIFriendList._newFriends.ContainsKey(12));
		DeliverPage(2, 11, 12);
		Assert.True(Piece<PatchBlock.Control>(1, "BtnAddFriend")._frame._hidden);

		// Friend 11 is now known, friend 12's button is hidden and row 5 does not exist, so none
		// of these clicks sends a request.
		MyFriendList._friendList[11] = new FriendListInfo();
		Click(0, "BtnAddFriend");
		Click(1, "BtnAddFriend");
		Click(5, "BtnAddFriend");
		Assert.Single(Sent<WOOPAROOMT_REQ_ADD_FRIEND>());
	}

	[Fact]
	public void VisitGoesToTheFriendsLand()
	{
		DeliverPage(2, 11, 12);
		// Visiting switches the land host to friend 12 and loads the Loading level on the next
		// frame.
		Click(1, "BtnVisitFriend");
		EngineHost.Step();
		Assert.Equal(12ul, GameData.data._landHostInfo._memberNo);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void PagingAsksForAPageOnlyWhenItChanges()
	{
		DeliverPage(23, Enumerable.Range(100, 10).Select(i => (ulong)i).ToArray());
		PatchUI paging = TemplateUI(_table, "Paging");
		// Prev and the number of the current page send nothing.
		paging.Click("BtnPagePrev", _table.GetCell(10, 0));
		paging.Click("BtnPageNumber1", _table.GetCell(10, 0));
		Assert.Single(Sent<WOOPAROOMT_REQ_FRIEND_LIST_PAGE>());

		// Page 3 asks from offset 20 and clears the rows until its reply comes.
		paging.Click("BtnPageNumber3", _table.GetCell(10, 0));
		Assert.Equal(20u, Sent<WOOPAROOMT_REQ_FRIEND_LIST_PAGE>().Last().unOffset);
		Assert.Equal(0, _table._rowCount);
		// Three friends plus the paging row give four rows. Next is disabled on the last page, and
		// prev asks for offset 10.
		DeliverPage(23, 120, 121, 122);
		Assert.Equal(4, _table._rowCount);
		Assert.Equal(PatchBehaviour.Frame.State.Disabled, Piece<PatchBlock.Control>(3, "BtnPageNext")._state);
		paging.Click("BtnPagePrev", _table.GetCell(3, 0));
		Assert.Equal(10u, Sent<WOOPAROOMT_REQ_FRIEND_LIST_PAGE>().Last().unOffset);
	}
}
