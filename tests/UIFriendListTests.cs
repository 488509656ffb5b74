/*
 * Drives UIFriendList, which sits under a UISocial window and fills a PatchTableView from server
 * replies, by delivering the replies it waits for and clicking its rows and buttons. Opening the
 * window sends a social-info request and a friend-list request; Open answers both and then answers
 * the per-user social list request that the window sends for the USNs it shows, taking points from
 * _points. Rows are read by index, so the row numbers in each test follow the window's order:
 * proposals first, then best friends, then friends. State kept in PlayerPrefs, such as new-friend
 * marks and invited contacts, is checked by destroying and rebuilding the window.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XDR.game;
using Xunit;

public class UIFriendListTests : GameTest
{
	/// <summary>
	/// The player's own member number, set as both player and land host.
	/// </summary>
	const ulong ME = 1;
	UIFriendList _screen;
	PatchTableView _table;
	PatchBlock _header;
	PatchBlock _radio;
	UIWaitingImage _waitReward;
	UISocial _social;
	/// <summary>
	/// Friend-list reply that FillList or a test fills before Open delivers it.
	/// </summary>
	WOOPAROOMT_RES_FRIEND_LIST_CANVAS _list = new WOOPAROOMT_RES_FRIEND_LIST_CANVAS();
	/// <summary>
	/// Social points per USN for AnswerSocialList; a USN missing here gets 0.
	/// </summary>
	Dictionary<ulong, int> _points = new Dictionary<ulong, int>();

	public UIFriendListTests()
	{
		MakeManagers();
		GameData.data._playerInfo._memberNo = ME;
		GameData.data._landHostInfo._memberNo = ME;
		MasterData.data.magicPot[0] = new Master_MagicPot();
		Make<ObjectMenu>("ObjectMenu");
		Make<UIFriendSearch>("FriendSearch");
		Build();
	}

	/// <summary>
	/// Makes a block whose PatchUI sends clicks to onClick through handler slot 0.
	/// </summary>
	static PatchBlock Block(string name, PatchUI.Handler onClick)
	{
		GameObject block = new GameObject(name);
		block.AddComponent<PatchUI>()._handlers[0] = onClick;
		return block.AddComponent<PatchBlock>();
	}

	/// <summary>
	/// Wires a new UIFriendList under a new UISocial with its table, scroll view and blocks; the
	/// step then starts it, which sends the opening requests.
	/// </summary>
	void Build()
	{
		_social = Make<UISocial>("Social");
		_screen = Make<UIFriendList>("FriendList", screen =>
		{
			screen.transform.parent = _social.transform;
			screen.gameObject.AddComponent<UIWaitingImage>();
			_table = Table(screen.transform, screen.OnCell, screen.OnCellButtonClick, "Cell", "Paging");
			new GameObject("Scroll").AddComponent<PatchScrollView>().transform.parent = screen.transform;
			screen._cellBlock = _table.transform.FindChild("Cell").GetComponent<PatchBlock>();
			screen._freegemBlocks = _header = Block("Header", screen.OnClickFreeSocialBlock);
			screen._blockRadioButtons = _radio = Block("RadioButtons", screen.OnClickButton);
			screen._noFriendBlock = Block("NoFriend", null);
			screen._waitReward = _waitReward = Make<UIWaitingImage>("WaitReward");
		});
		EngineHost.Step();
	}

	/// <summary>
	/// Destroying the social window also destroys the list under it, and rebuilding makes the new
	/// window read its stored PlayerPrefs state again.
	/// </summary>
	void Reopen()
	{
		Object.DestroyImmediate(_social.gameObject);
		Build();
	}

	/// <summary>
	/// A friend entry with the nickname "user" + usn, level 10, a login time of now and the
	/// messenger flag taken from kakao.
	/// </summary>
	static WOOPAROOMT_FRIEND_INFO_CANVAS Canvas(ulong usn, bool kakao = false)
	{
		WOOPAROOMT_FRIEND_INFO_CANVAS info = new WOOPAROOMT_FRIEND_INFO_CANVAS();
		info.unUSN = usn;
		info.strNick = "user" + usn;
		info.unUserLevel = 10;
		info.unLastLoginTime = Timer.GetCurTime();
		info.bKakaoFriend = (byte)(kakao ? 1 : 0);
		return info;
	}

	/// <summary>
	/// Proposals from 21 to 24, a new best friend 31, a best friend 32, and friends 41 (mentor),
	/// 42 (mentee, a messenger friend) and 43 (proposed to).
	/// </summary>
	void FillList()
	{
		// 31 is marked new before the reply arrives, so its row shows the new-friend icon.
		UIFriendList.AddNewFriend(31);
		foreach (ulong usn in new ulong[] { 24, 22, 23, 21 })
		{
			_list.receivedGameMateProposals.Add(Canvas(usn));
		}
		_list.gameMateList.Add(Canvas(31));
		_list.gameMateList.Add(Canvas(32));
		_list.friendList.Add(Canvas(41));
		_list.friendList.Add(Canvas(42, true));
		_list.friendList.Add(Canvas(43));
		_list.mentor = 41;
		_list.mentee.Add(42);
		_list.sentGameMateProposals.Add(43);
		_points[32] = 5;
		_points[41] = 9;
		_points[42] = 3;
		_points[43] = 1;
	}

	/// <summary>
	/// The server's replies to what the window asked for when it opened.
	/// </summary>
	void Open()
	{
		Deliver(new WOOPAROOMT_RES_SOCIAL_INFO());
		Deliver(_list);
		// The social-list request goes out only after the list arrives, so this answer reads the
		// USNs from that latest request.
		AnswerSocialList();
	}

	/// <summary>
	/// Answers the latest social-list request with one entry per requested USN, taking points from
	/// _points and setting bCanCrop.
	/// </summary>
	void AnswerSocialList()
	{
		WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3 res = new WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3();
		res.unListType = 1;
		foreach (ulong usn in Sent<WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3>().Last().usns)
		{
			WOOPAROOMT_FRIEND_SOCIAL_INFO_3 entry = new WOOPAROOMT_FRIEND_SOCIAL_INFO_3();
			entry.info.unUSN = usn;
			_points.TryGetValue(usn, out entry.info.nSocialPoint);
			entry.info.bCanCrop = 1;
			res.friendSocialInfoList.Add(entry);
		}
		Deliver(res);
	}

	/// <summary>
	/// Reads a named piece from the cell in column 0 of the given row.
	/// </summary>
	T Piece<T>(int row, string name) where T : PatchBlock.Piece, new()
	{
		return _table.GetCell(row, 0).FindPiece<T>(name);
	}

	bool Hidden(int row, string control)
	{
		return Piece<PatchBlock.Control>(row, control)._frame._hidden;
	}

	string Nick(int row)
	{
		return Piece<PatchBlock.Text>(row, "IdText")._text;
	}

	/// <summary>
	/// Fires the Cell template's control for the given row, as a tap on that cell would.
	/// </summary>
	void Click(int row, string control)
	{
		TemplateUI(_table, "Cell").Click(control, _table.GetCell(row, 0));
	}

	[Fact]
	public void ShowSortsTheFriendsAndFillsTheRowsFromSocialInfo()
	{
		FillList();
		Open();
		// Only three of the four proposals, shown in USN order 21, 22, 23, get rows and
		// social-list entries, while the waiting count below holds all four; that makes 3 proposal
		// rows and 5 friend rows.
		Assert.Single(Sent<WOOPAROOMT_REQ_SOCIAL_INFO>());
		Assert.Single(Sent<WOOPAROOMT_REQ_FRIEND_LIST_CANVAS>());
		Assert.Equal(new ulong[] { 21, 22, 23, 31, 32, 41, 42, 43 }, Sent<WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3>().Single().usns);
		Assert.Equal(8, _table._rowCount);
		Assert.Equal(string.Format(Text("ReceivedGameMateProposalId"), "user21"), Piece<PatchBlock.Text>(0, "IdTextGameMateProposal")._text);
		Assert.False(Hidden(2, "BtnFriendRequestAccept"));
		Assert.Equal(new[] { "user31", "user32", "user41", "user42", "user43" }, Enumerable.Range(3, 5).Select(Nick));
		Assert.False(Piece<PatchBlock.Sprite>(3, "Icon_NewFriend")._frame._hidden);
		Assert.True(Piece<PatchBlock.Sprite>(4, "Icon_NewFriend")._frame._hidden);
		Assert.False(Piece<PatchBlock.Sprite>(4, "ImgBestFriend")._frame._hidden);
		// Row 5 is mentor 41 and row 6 mentee 42; row 7 is 43, whose pending proposal disables the
		// best-friend button and shows its cancel button.
		Assert.False(Piece<PatchBlock.Sprite>(5, "Mentor")._frame._hidden);
		Assert.False(Piece<PatchBlock.Sprite>(6, "Mentee")._frame._hidden);
		Assert.Equal("MyBestFriendText", Piece<PatchBlock.Text>(5, "IdTitleText")._text);
		Assert.Equal(PatchBehaviour.Frame.State.Disabled, Piece<PatchBlock.Control>(7, "BtnBestFriend")._state);
		Assert.False(Hidden(7, "BtnBestFriendRequestCancel"));
		// For 41 the food control is usable while the gem control is disabled.
		Assert.Equal(PatchBehaviour.Frame.State.Up, Piece<PatchBlock.Control>(5, "ImgSocial_Food_Control")._state);
		Assert.Equal(PatchBehaviour.Frame.State.Disabled, Piece<PatchBlock.Control>(5, "ImgSocial_Gem_Control")._state);
		// Showing the row gives the new mark on 31 a time.
		Assert.NotEqual(0ul, UIFriendList._newFriends[31]._addTime);
		Assert.Equal(4, MyFriendList._waitingBestFriendResponseCount);
		Assert.True(MyFriendList.isMyGameMate(32));
		Assert.False(_screen.GetComponent<UIWaitingImage>().IsShow());
	}

	[Fact]
	public void ProposalsAreRejectedAtTheFriendLimit()
	{
		FillList();
		// With the limit 5 equal to the five friends, each proposal from a non-friend is rejected
		// in received order, and 41, already a friend, keeps the only proposal row.
		_list.receivedGameMateProposals.Add(Canvas(41));
		MyFriendList._limitFriendCount = 5;
		Open();
		Assert.Equal(new ulong[] { 24, 22, 23, 21 }, Sent<WOOPAROOMT_REQ_REJECT_GAMEMATE>().Select(r => r.unFriendUSN));
		Assert.Equal(6, _table._rowCount);
		Assert.Equal(string.Format(Text("ReceivedGameMateProposalId"), "user41"), Piece<PatchBlock.Text>(0, "IdTextGameMateProposal")._text);
	}

	[Fact]
	public void MenteeModeKeepsOnlyMentees()
	{
		FillList();
		Open();
		// Mentee mode sends a new social-list request; once it is answered only mentee 42 remains,
		// and switching back asks for the whole list again.
		_radio.GetComponent<PatchUI>().Click("BtnMentee");
		Assert.Equal(PatchBehaviour.Frame.State.Down, _radio.FindPiece<PatchBlock.Control>("BtnMentee")._state);
		AnswerSocialList();
		Assert.Equal(1, _table._rowCount);
		Assert.Equal("user42", Nick(0));

		_radio.GetComponent<PatchUI>().Click("BtnSocial");
		Assert.Equal(2, Sent<WOOPAROOMT_REQ_FRIEND_LIST_CANVAS>().Count);
	}

	[Fact]
	public void AcceptingAndDenyingProposals()
	{
		FillList();
		Open();
		// Accepting removes the proposal row at once, before the reply.
		Click(0, "BtnFriendRequestAccept");
		Assert.Equal(21ul, Sent<WOOPAROOMT_REQ_ACCEPT_GAMEMATE>().Single().unFriendUSN);
		Assert.Equal(string.Format(Text("ReceivedGameMateProposalId"), "user22"), Piece<PatchBlock.Text>(0, "IdTextGameMateProposal")._text);

		WOOPAROOMT_RES_ACCEPT_GAMEMATE accepted = new WOOPAROOMT_RES_ACCEPT_GAMEMATE();
		accepted.unFriendUSN = 21;
		accepted.newGameMateInfo = Canvas(21);
		accepted.newGameMateInfo.nSocialPoint = 50;
		// The reply announces the friend, asks points for 21 alone and places it among the best
		// friends ahead of 31, marked new.
		Deliver(accepted);
		Assert.Equal(string.Format(Text("SuccessToAddGameMate"), "user21"), UISimpleNoti.instance._text);
		Assert.Equal(new ulong[] { 21 }, Sent<WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3>().Last().usns);
		Assert.Equal(new[] { "user21", "user31" }, new[] { Nick(3), Nick(4) });
		Assert.True(UIFriendList._newFriends.ContainsKey(21));
		Assert.True(MyFriendList.isMyGameMate(21));

		Click(0, "BtnFriendRequestDeny");
		Assert.Equal(22ul, Sent<WOOPAROOMT_REQ_REJECT_GAMEMATE>().Single().unFriendUSN);
		// With one response still counted, the deny reply clears the menu's new mark.
		MyFriendList._waitingBestFriendResponseCount = 1;
		Deliver(new WOOPAROOMT_RES_REJECT_GAMEMATE());
		Assert.False(ObjectMenu.instance._showNewMark);
		Assert.Equal(string.Format(Text("ReceivedGameMateProposalId"), "user23"), Piece<PatchBlock.Text>(0, "IdTextGameMateProposal")._text);
	}

	[Fact]
	public void ProposingABestFriendAndCancelling()
	{
		FillList();
		Open();
		// Row 5 is friend 41; the best-friend request carries add type 2 and gives the row its
		// pending look until cancelled.
		Click(5, "BtnBestFriend");
		WOOPAROOMT_REQ_ADD_FRIEND propose = Sent<WOOPAROOMT_REQ_ADD_FRIEND>().Single();
		Assert.Equal(new ulong[] { 41, 2 }, new ulong[] { propose.unFriendUSN, propose.unAddType });
		Assert.False(Hidden(5, "BtnBestFriendRequestCancel"));
		Assert.Equal(PatchBehaviour.Frame.State.Disabled, Piece<PatchBlock.Control>(5, "BtnBestFriend")._state);
		WOOPAROOMT_RES_ADD_FRIEND proposed = new WOOPAROOMT_RES_ADD_FRIEND();
		proposed.unFriendUSN = 41;
		Deliver(proposed);
		// The reply leaves 41 an ordinary friend and does not mark it new.
		Assert.False(UIFriendList._newFriends.ContainsKey(41));
		Assert.True(MyFriendList.isMyNormalFriend(41));

		// Cancelling sends the cancel request and restores both buttons.
		Click(5, "BtnBestFriendRequestCancel");
		Assert.Equal(41ul, Sent<WOOPAROOMT_REQ_CANCEL_GAMEMATE>().Single().unFriendUSN);
		Assert.True(Hidden(5, "BtnBestFriendRequestCancel"));
		Assert.Equal(PatchBehaviour.Frame.State.Up, Piece<PatchBlock.Control>(5, "BtnBestFriend")._state);
	}

	[Fact]
	public void EditModeDeletesWithItsRefusalsAndConfirmations()
	{
		FillList();
		Open();
		// Edit mode shows the delete button on best friend 32 and hides it on 42, though a click
		// through the template still reaches the handler.
		_header.GetComponent<PatchUI>().Click("BtnFriendEdit");
		Assert.False(_header.FindPiece<PatchBlock.Control>("BtnFriendEditCancel")._frame._hidden);
		Assert.False(Hidden(4, "BtnDeleteFriend"));
		Assert.True(Hidden(6, "BtnDeleteFriend"));

		// Refusals: 43 awaits a best-friend reply and 42 is a messenger friend, both shown as raw
		// keys; 41 asks first, and Cancel sends nothing.
		Click(7, "BtnDeleteFriend");
		Assert.Equal("CannotDeleteFriendForWaitingGameMateResponse", PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Click(6, "BtnDeleteFriend");
		Assert.Equal("CannotDeleteKakaoFriend", PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Click(5, "BtnDeleteFriend");
		Assert.Equal(string.Format(Text("DeleteFriend"), "user41"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.CANCEL);
		Assert.Empty(Sent<WOOPAROOMT_REQ_REMOVE_FRIEND>());

		// Deleting best friend 32 turns it into an ordinary friend, so it moves after 41 instead
		// of leaving the list.
		Click(4, "BtnDeleteFriend");
		Assert.Equal(string.Format(Text("DeleteGameMate"), "user32"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.YES);
		Assert.Equal(32ul, Sent<WOOPAROOMT_REQ_REMOVE_FRIEND>().Single().unFriendUSN);
		Assert.Equal(new[] { "user41", "user32", "user42" }, new[] { Nick(4), Nick(5), Nick(6) });
		Assert.True(MyFriendList.isMyNormalFriend(32));

		WOOPAROOMT_RES_REMOVE_FRIEND failed = new WOOPAROOMT_RES_REMOVE_FRIEND();
		// A nonzero unError shows the failure notice.
		failed.unError = 9;
		Deliver(failed);
		Assert.Equal("FailToDeleteFriend", UISimpleNoti.instance._text);
	}

	[Fact]
	public void DeletingAMenteeEndsOnlyTheMenteeLink()
	{
		FillList();
		Open();
		_radio.GetComponent<PatchUI>().Click("BtnMentee");
		AnswerSocialList();
		_header.GetComponent<PatchUI>().Click("BtnFriendEdit");
		// In mentee mode the delete asks with DeleteMentee and sends type MENTEE; the row goes,
		// but 42 stays a friend.
		Click(0, "BtnDeleteFriend");
		Assert.Equal(string.Format(Text("DeleteMentee"), "user42"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.YES);
		WOOPAROOMT_REQ_REMOVE_FRIEND removal = Sent<WOOPAROOMT_REQ_REMOVE_FRIEND>().Single();
		Assert.Equal((byte)REMOVE_FRIEND_TYPE.MENTEE, removal.unFriendType);
		Assert.Equal(0, _table._rowCount);
		Assert.True(MyFriendList.isMyFriend(42));
	}

	void AddContact(string id, string name)
	{
		FBFriendInfo contact = new FBFriendInfo();
		contact.id = id;
		contact.name = name;
		FB.invitableFriends.Add(contact);
	}

	/// <summary>
	/// Loads the invitable contacts, adds friend 41, opens the window and confirms the invite
	/// offered on row 0.
	/// </summary>
	void InviteFirstRow()
	{
		FBManager.LoadInvitableFriend(friends => { });
		_list.friendList.Add(Canvas(41));
		Open();
		Click(0, "BtnInviteFriend");
		Assert.Equal(string.Format(Text("InviteFriendWindow"), "Kim"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.YES);
		EngineHost.Step();
	}

	[Fact]
	public void InvitingAContactGivesItsReward()
	{
		AddContact("9001", "Kim");
		// With typeno 1 registered, the invite reward of 30 lands in manaball, which starts empty
		// here.
		MasterData.data.typenoList[105740170] = 1;
		InviteFirstRow();
		Assert.Equal(new[] { "9001", "Invite", string.Format(Text("SendInviteMsgToFacebookFriend"), "") }, FB.appRequests.Single());
		Assert.Single(Sent<WOOPAROOMT_REQ_SHARE_LOG>());
		Assert.Equal(9001ul, Sent<WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY_CANVAS>().Single().unInviteUsn);
		// While the reward is awaited, the waiting image covers the screen and the social window
		// refuses to close in CloseAllPopup.
		Assert.True(_waitReward.IsShow());
		Assert.Contains(_waitReward.gameObject, UIBlind._covered);
		Assert.False(_social.isCloseInCloseAllPopup());
		Assert.True(UIKakaoRecommend._friendInviteInfo.ContainsKey(9001));

		WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS reward = new WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS();
		reward.reward.unItemTypeNo = 1;
		reward.reward.nCount = 30;
		// The reward reply credits 30, shows the reward popup and removes the waiting cover, and
		// 11 more seconds queue no timeout popup.
		Deliver(reward);
		Assert.Equal(30, GameInfo.instance._manaball);
		Assert.Equal(string.Format(Text("InviteReward"), 30), PopupText);
		Assert.False(_waitReward.IsShow());
		Assert.Empty(UIBlind._covered);
		EngineHost.StepSeconds(11f, 0.5f);
		Assert.Empty(PopupManager._waitingPopups);
	}

	[Fact]
	public void InviteWithoutRewardTimesOut()
	{
		AddContact("9001", "Kim");
		InviteFirstRow();
		// Without a reply the timeout fires between 10 and 10.5 seconds and hides the waiting
		// image.
		EngineHost.StepSeconds(9.5f, 0.5f);
		Assert.Null(PopupText);
		EngineHost.StepSeconds(1f, 0.5f);
		Assert.Equal("Error_Network_WaitRewardTimeout", PopupText);
		Assert.False(_waitReward.IsShow());
	}

	[Fact]
	public void InvitedContactsAreNotSuggestedForADay()
	{
		// Stored entries are "time.id," pairs: 9001 was invited two days ago and 9002 a minute
		// ago.
		ulong now = Timer.GetCurTime();
		PlayerPrefs.SetString("KeyInvitedFriendListInFriendList1", (now - 2 * Global.ONE_DAY_SEC) + ".9001," + (now - 60) + ".9002,");
		Reopen();
		AddContact("9002", "Lee");
		AddContact("9001", "Kim");
		// 9002 is still within a day and is passed over, so 9001 is invited, and its new entry is
		// appended to the stored list.
		InviteFirstRow();
		Assert.Equal(9001ul, Sent<WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY_CANVAS>().Single().unInviteUsn);
		Assert.EndsWith("." + 9001 + ",", PlayerPrefs.GetString("KeyInvitedFriendListInFriendList1", ""));
	}

	[Fact]
	public void GiveJewelOpensTheGiftShop()
	{
		FillList();
		Open();
		// Row 4 is best friend 32; giving a jewel closes the social window and opens the cash shop
		// aimed at 32.
		Click(4, "BtnGiveJewel");
		EngineHost.Step();
		Assert.True(_social == null);
		Assert.Equal(32ul, Shop.instance._giftFriendUsn);
		Assert.True(Shop.instance._isCashShop);
	}

	[Fact]
	public void VisitGoesToTheFriendsLand()
	{
		FillList();
		Open();
		// Row 5 is friend 41; visiting makes it the land host and loads the Loading scene.
		Click(5, "BtnVisitFriend");
		EngineHost.Step();
		Assert.Equal(41ul, GameData.data._landHostInfo._memberNo);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void PageNumberButtonsAskForThatPage()
	{
		// Twelve friends fill a first page of 10 rows plus the paging row at index 10.
		for (ulong usn = 100; usn < 112; usn++)
		{
			_list.friendList.Add(Canvas(usn));
		}
		Open();
		Assert.Equal(11, _table._rowCount);
		Assert.Equal("2", Piece<PatchBlock.Text>(10, "BtnPageNumber2_Text")._text);
		// Page 2 asks points for USNs 110 and 111, empties the table and shows the waiting image
		// until the answer gives 2 rows plus the paging row.
		TemplateUI(_table, "Paging").Click("BtnPageNumber2", _table.GetCell(10, 0));
		Assert.Equal(new ulong[] { 110, 111 }, Sent<WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3>().Last().usns);
		Assert.Equal(0, _table._rowCount);
		Assert.True(_screen.GetComponent<UIWaitingImage>().IsShow());
		AnswerSocialList();
		Assert.Equal(3, _table._rowCount);
		Assert.Equal("user111", Nick(1));
	}

	[Fact]
	public void NewFriendMarksAreKeptAndDroppedAfterTwoDays()
	{
		// The stored record is "usn time type": 31 with time 0 and type 1 until the row is shown.
		UIFriendList.AddNewFriend(31, (byte)REMOVE_FRIEND_TYPE.KAKAO_PURPOSE);
		Assert.Equal("31 0 1", PlayerPrefs.GetString("KeyNewFriend1", ""));
		UIFriendList._newFriends.Clear();
		Reopen();
		Assert.Equal(1, UIFriendList._newFriends[31]._addType);

		_list.gameMateList.Add(Canvas(31));
		// Showing 31 gives it a time and stores that time as the second field.
		Open();
		Assert.Equal(UIFriendList._newFriends[31]._addTime.ToString(), PlayerPrefs.GetString("KeyNewFriend1", "").Split(' ')[1]);
		Assert.False(Piece<PatchBlock.Sprite>(0, "Icon_NewFriend")._frame._hidden);

		// Moving server time ahead by two days and ten seconds makes the next list refresh drop
		// the mark and store an empty record.
		Timer._serverTimeOffset = 48 * 3600 + 10;
		_radio.GetComponent<PatchUI>().Click("BtnSocial");
		Assert.Empty(UIFriendList._newFriends);
		Assert.Equal("", PlayerPrefs.GetString("KeyNewFriend1", "x"));

		// A record with only two fields is not loaded.
		PlayerPrefs.SetString("KeyNewFriend1", "5 0");
		Reopen();
		Assert.Empty(UIFriendList._newFriends);
	}

	[Fact]
	public void TableFitsTheScreensAspect()
	{
		// At the starting screen size rows are 930 wide at y −110, and a height of 960 narrows
		// them to 702.
		Assert.Equal(930f, _table._colWidth);
		Assert.Equal(-110f, _table.transform.localPosition.y);

		Screen.height = 960;
		Reopen();
		Assert.Equal(702f, _table._colWidth);

		// A wide 2000 × 720 screen moves the table to y −35 and sets its extent height to about
		// 264.96.
		Screen.width = 2000;
		Screen.height = 720;
		Reopen();
		Assert.Equal(-35f, _table.transform.localPosition.y);
		Assert.Equal(264.96f, _table.GetComponent<PatchUI>()._extent.y, 2);
	}
}
