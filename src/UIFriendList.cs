/*
 * Drives a paged friend-list screen. It fits its PatchBlock layout to the screen shape, asks the
 * server for the friend list and for each friend's social state through NetworkDispatcher
 * handlers, and draws rows on demand in OnCell. Friend data is split into four lists that are read
 * as one ordered sequence: up to ONE_PROPOSAL_COUNT received game-mate proposals heading every
 * page, then new friends, game mates and plain friends. GetOrderedFriendInfo, FindMemberIndex and
 * GetPageViewCount all depend on that order. Show starts each load; the list response fills the
 * lists and requests social info for the current page, and that response sets the table's row
 * count. The static _newFriends map and the invited-friend list persist in PlayerPrefs under keys
 * suffixed with the member number, and button handlers send requests and patch the local lists so
 * a page can be redrawn without a full reload.
 */
using UnityEngine;

using System;
using System.Collections.Generic;
using XDR.game;

public class UIFriendList : MonoBehaviour
{
	/* constant define */
	const string KEY_NEW_FRIEND = "KeyNewFriend";

	/// <summary>
	/// Map indices for the photo frame sprite: UpdatePhoto uses PICTURE_FRMAE_PROPOSAL for real
	/// proposal rows and PICTURE_FRAME_NORMAL for every other row.
	/// </summary>
	const int PICTURE_FRAME_NORMAL = 74;
	const int PICTURE_FRMAE_PROPOSAL = 73;
	/// <summary>
	/// GetProposalCount caps the proposals shown at the top of each page at this value; further
	/// entries of _receivedGameMateProposals stay in the list but have no row and no ordered index
	/// until earlier ones are removed.
	/// </summary>
	const int ONE_PROPOSAL_COUNT = 3;

	/// <summary>
	/// Prefix of the PlayerPrefs key for invites sent from this screen, also suffixed with
	/// _memberNo; the value is a run of "time.usn," entries written by SaveInvitedFriendList.
	/// </summary>
	const string KEY_INVITED_FRIEND_LIST_IN_FRIENDLIST = "KeyInvitedFriendListInFriendList";
	/* exported field */
	public PatchBlock		_freegemBlocks;
	public PatchBlock 		_cellBlock;
	/// <summary>
	/// Holds the Social and Mentee tab buttons plus their disable overlays, laid out by
	/// AlignRadioButtons and toggled by EnableRadioButtons.
	/// </summary>
	public PatchBlock 		_blockRadioButtons;
	public PatchBlock		_noFriendBlock;
	/// <summary>
	/// Waiting image for a pending invite-reward response, separate from _waitingImage, which
	/// covers list loading; isCloseInCloseAllPopup reads it.
	/// </summary>
	public UIWaitingImage	_waitReward;

	/* private field */
	PatchTableView 	_tableView;
	PatchScrollView _scrollView;
	UIWaitingImage	_waitingImage;

	/// <summary>
	/// Atlas, texture and map of the cell template's "Picture" sprite, captured in Start so
	/// UpdatePhoto can put back the default picture when a friend has no cached photo.
	/// </summary>
	int _sourcePictureAtlasIndex;
	int _sourcePictureTextureIndex;
	int _sourcePictureMapIndex;

	/// <summary>
	/// Plain friends from the list response that are not marked new; the last of the four segments
	/// in the ordered sequence.
	/// </summary>
	List<FriendListInfo> _friendList  = new List<FriendListInfo>();
	/// <summary>
	/// Game mates from the list response whose USN is not in _newFriends.
	/// </summary>
	List<FriendListInfo> _friendListGameMate = new List<FriendListInfo>();
	/// <summary>
	/// Received proposals sorted by nickname; AddInviteFriend or AddSleepUser may put one invitable
	/// friend at index 0, where it takes a proposal slot.
	/// </summary>
	List<FriendListInfo> _receivedGameMateProposals = new List<FriendListInfo>();

	/// <summary>
	/// Game mates and friends whose USN is in _newFriends, shown between the proposals and the
	/// older lists; accepted game mates are inserted here by social point.
	/// </summary>
	List<FriendListInfo> _newFriendList  = new List<FriendListInfo>();

	/// <summary>
	/// Friend whose invite message is in flight; WaitRewardTimeout sets it to null, and both reward
	/// handlers then skip the reward popup.
	/// </summary>
	FriendListInfo _inviteFriend;

	/// <summary>
	/// Static map of friends to mark as new, keyed by USN and shared by every instance. An _addTime
	/// of 0 means the friend has not yet appeared in a list response; the list handler stamps it,
	/// and RemoveNewFriendByTime drops entries once that stamp is old enough.
	/// </summary>
	public static Dictionary<ulong, NewFriendInfo> _newFriends = new Dictionary<ulong, NewFriendInfo>();

	/// <summary>
	/// Written through ref by UIKakaoRecommend.ShowInviteFriendWindow and read back in
	/// OnClickInviteFriend to find the proposal row to invite; -1 means none.
	/// </summary>
	int _selectedIndex = -1;

	State _friendState;

	/// <summary>
	/// Friend picked by a delete button, kept until the confirmation popup calls
	/// OnClickDeleteFriend, which sets it back to null.
	/// </summary>
	FriendListInfo _deleteFriendInfo ; 
	/// <summary>
	/// USNs invited from this screen within Global.ONE_DAY_SEC, rebuilt by LoadInvitedFriendList on
	/// each Show; AddInviteFriend and AddSleepUser skip these USNs, and AddInviteFriend also stops
	/// at the cap.
	/// </summary>
	List<ulong> _invitedFriendList = new List<ulong>();
	/// <summary>
	/// SORT_SOCIAL or SORT_ONLYMENTEE; changed only by the tab buttons and the search callback, and
	/// read by Show, the delete flow and the no-friend check.
	/// </summary>
	int _sortType = 1;

	private const int ID_VCENTER_POS = 2 ;
	private const int SORT_SOCIAL = 1 ;
	private const int SORT_ONLYMENTEE = 2 ;

	/// <summary>
	/// Static so it outlives this component: OnDestroy saves the scroll position, and
	/// SetFriendListPage applies it once and then resets it to 0.
	/// </summary>
	public static float					_currentScrollPos = 0.0f;
	/// <summary>
	/// Static pager shared across instances; _currentPageNo is 1-based, and friend-row lookups add
	/// (_currentPageNo - 1) * ONE_PAGE_COUNT to the row.
	/// </summary>
	public static ListPaging paging = new ListPaging();


	private const int CELL_WIDTH_MARGIN					= -46 ;
	/// <summary>
	/// Added to the table's width in Start and subtracted again in AlignRadioButtons, so the tabs
	/// are laid out on the width before this margin.
	/// </summary>
	private const int CELL_WIDTH_MARGIN_FOR_KAKAO_ICON	= 16 ;
	/// <summary>
	/// Gap subtracted when widening each tab button to fill its half of the tab row.
	/// </summary>
	private const int RADIO_BTN_MARGIN					= 7 ;
	/// <summary>
	/// Subtracted from the table width for the header background, and from the tab row width in
	/// AlignRadioButtons.
	/// </summary>
	private const int CELL_WIDTH_MARGIN_FOR_FRIEND_SEARCH = 110 ;

	/// <summary>
	/// List type stamped on every social-info request sent here; the response handler drops
	/// responses of any other type.
	/// </summary>
	const byte SOCIAL_LIST_IN_FRIEND_LIST = 1;
	/// <summary>
	/// Once this many USNs are in _invitedFriendList, AddInviteFriend adds no invite candidate.
	/// </summary>
	const int MAX_INVITE_FRIEND_COUNT_IN_FRIENDLIST = 3;

	/// <summary>
	/// Registers handlers for accept, reject, social info, remove, cancel and the canvas invite
	/// reward. The friend-list handler is added in Show and the sleep-user invite handler in
	/// OnCompleteSendRequestMsg instead; OnDestroy removes all of them.
	/// </summary>
	private void Awake()
	{
		_tableView			= GetComponentInChildren<PatchTableView>() ;
		_scrollView			= GetComponentInChildren<PatchScrollView>() ;
		
		_waitingImage		= GetComponent<UIWaitingImage>() ;

		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_ACCEPT_GAMEMATE), OnWOOPAROOMT_RES_ACCEPT_GAMEMATE);
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_REJECT_GAMEMATE), OnWOOPAROOMT_RES_REJECT_GAMEMATE);
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3), OnWOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3);
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_REMOVE_FRIEND), OnWOOPAROOMT_RES_REMOVE_FRIEND);
		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_CANCEL_GAMEMATE), OnWOOPAROOMT_RES_CANCEL_GAMEMATE);

		NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS), OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS);
	}

	void Start()
	{
		// Fits the table to the screen shape by comparing ar with Global._wideAspectRetio. With
		// that at 0.5 and ar at 0.625, the width becomes 914 * 0.8 = 731.2. With ar at 0.4, ratio
		// is 0.8, the height becomes min(331.2, 500) = 331.2, and basicY increases by half the
		// lost height: -110 - floor(-41.4) = -68.
		float ar = (float)Screen.height / (float)Screen.width;
		float basicWidth = 914.0f;
		float basicY = -110.0f;
		float basicHeight = 414.0f;
		
		if (Global._wideAspectRetio < ar)
		{
			float revRatio = Global._wideAspectRetio / ar;
			basicWidth *= revRatio;
		}
		else if (Global._wideAspectRetio > ar)
		{
			float ratio = (ar / Global._wideAspectRetio);
			float wiseHeight = Mathf.Min(basicHeight * ratio, 500.0f);
			basicY -= Mathf.Floor((wiseHeight - basicHeight) * 0.5f);
			basicHeight = wiseHeight;
		}
		// Only the vertical position changes; x and z keep their scene values.
		_tableView.gameObject.transform.localPosition = new Vector3(_tableView.gameObject.transform.localPosition.x, basicY, _tableView.gameObject.transform.localPosition.z);
		int newWidth = Mathf.RoundToInt(basicWidth);
		
		PatchUI patchUI = _tableView.GetComponent<PatchUI>() ;
		// The column width is set equal to the extent, so a single column spans the table;
		// AlignRadioButtons reads _colWidth and must run after this.
		patchUI._extent.x = newWidth + CELL_WIDTH_MARGIN_FOR_KAKAO_ICON;
		patchUI._extent.y = basicHeight;
		_tableView._colWidth = patchUI._extent.x;
		_tableView.Invalidate() ;

		AlignRadioButtons();

		// 프리하트 차이만큼 옆으로 당김
		PatchBlock.Sprite3 bgSprite = _freegemBlocks.FindPiece<PatchBlock.Sprite3>("BG");
		// Resizes the header background to newWidth minus CELL_WIDTH_MARGIN_FOR_FRIEND_SEARCH and
		// moves each header group by half the change. Example: newWidth 731 gives 621, and from a
		// previous width of 500 the groups move floor(121 / 2) = 60.
		float prevBgWidth = bgSprite._width;
		bgSprite._width = newWidth - CELL_WIDTH_MARGIN_FOR_FRIEND_SEARCH;
		_freegemBlocks.InvalidateSprite3(bgSprite);
		
		
		float movement = Mathf.Floor((bgSprite._width - prevBgWidth) / 2.0f);
		PatchBlock.Control freeGemControl = _freegemBlocks.FindPiece<PatchBlock.Control>("FreeGemGroup");
		freeGemControl._frame._position.x += movement;
		_freegemBlocks.InvalidateControl(freeGemControl);
		
		PatchBlock.Control freeBoostControl = _freegemBlocks.FindPiece<PatchBlock.Control>("FreeBoostGroup");
		freeBoostControl._frame._position.x += movement;
		_freegemBlocks.InvalidateControl(freeBoostControl);
		
		PatchBlock.Control freeFoodControl = _freegemBlocks.FindPiece<PatchBlock.Control>("FreeFoodGroup");
		freeFoodControl._frame._position.x += movement;
		_freegemBlocks.InvalidateControl(freeFoodControl);

		PatchBlock.Control btnFriendEdit = _freegemBlocks.FindPiece<PatchBlock.Control>("BtnFriendEdit");
		btnFriendEdit._frame._position.x += movement;
		_freegemBlocks.InvalidateControl(btnFriendEdit);

		PatchBlock.Control btnFriendEditCancel = _freegemBlocks.FindPiece<PatchBlock.Control>("BtnFriendEditCancel");
		btnFriendEditCancel._frame._position.x += movement;
		// The cancel button starts hidden; RefreshEditButton later shows exactly one of edit and
		// edit-cancel.
		btnFriendEditCancel._frame._hidden = true;
		_freegemBlocks.InvalidateControl(btnFriendEditCancel);

		PatchBlock.Control btnFriendSearch = _freegemBlocks.FindPiece<PatchBlock.Control>("BtnFriendSearch");
		btnFriendSearch._frame._position.x += movement;
		_freegemBlocks.InvalidateControl(btnFriendSearch);

		// friend, kakao, mentee
		RefreshSocialInfo();

		// The empty-list block is sized to the table width and stays hidden until a social-info
		// response finds the first page empty in social mode.
		PatchBlock.Sprite9 noFriendBack = _noFriendBlock.FindPiece<PatchBlock.Sprite9>("Group_Main_BG");
		noFriendBack._width = newWidth;
		_noFriendBlock.InvalidateSprite9(noFriendBack);

		_noFriendBlock.gameObject.SetActive(false);

		// get source picture
		PatchBlock.Sprite sourcePicture = _cellBlock.FindPiece<PatchBlock.Sprite>("Picture");

		// Read after the layout above; UpdatePhoto restores these when no photo is cached.
		_sourcePictureAtlasIndex 	= sourcePicture._atlas;
		_sourcePictureTextureIndex 	= sourcePicture._texture;
		_sourcePictureMapIndex		= sourcePicture._map;
	}

	/// <summary>
	/// Splits the tab row into two halves of (colWidth - 16 - 110) / 2 and centres one button in
	/// each at plus or minus half that width. With _colWidth 747 each half is 310.5, the buttons
	/// sit at ±155.25, and both grow by 310.5 minus BtnSocial's original width minus 7. Only
	/// BtnSocial's width feeds addMargin, and the same amount is added to both buttons.
	/// </summary>
	private void AlignRadioButtons()
	{

		PatchBlock.Control btnSocial = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnSocial");
		PatchBlock.Control btnMentee = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnMentee");
		float groupFrameWidth = (_tableView._colWidth - CELL_WIDTH_MARGIN_FOR_KAKAO_ICON - CELL_WIDTH_MARGIN_FOR_FRIEND_SEARCH) * 0.5f;
		float halfSize = groupFrameWidth * 0.5f;
		float addMargin = groupFrameWidth - btnSocial._width - RADIO_BTN_MARGIN;

		RadioButtonWidthAdjust("BtnSocial_BG", addMargin, _blockRadioButtons);
		RadioButtonWidthAdjust("BtnSocial_BG_Normal", addMargin, _blockRadioButtons);
		RadioButtonWidthAdjust("BtnMentee_BG", addMargin, _blockRadioButtons);
		RadioButtonWidthAdjust("BtnMentee_BG_Normal", addMargin, _blockRadioButtons);

		btnSocial._frame._position.x = -halfSize;
		btnSocial._width += addMargin;
		_blockRadioButtons.InvalidateControl(btnSocial);

		btnMentee._frame._position.x = halfSize;
		btnMentee._width +=addMargin;
		_blockRadioButtons.InvalidateControl(btnMentee);

		// The disable overlays copy position and width after the buttons are widened, so they take
		// the final button sizes.
		PatchBlock.Control btnSocialDisable = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnSocial_DisableBtn");
		PatchBlock.Control btnMenteeDisable = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnMentee_DisableBtn");
		btnSocialDisable._frame._position.x = btnSocial._frame._position.x;
		btnSocialDisable._width = btnSocial._width;

		btnMenteeDisable._frame._position.x = btnMentee._frame._position.x;
		btnMenteeDisable._width = btnMentee._width;

		_blockRadioButtons.InvalidateControl(btnSocialDisable);
		_blockRadioButtons.InvalidateControl(btnMenteeDisable);

		RadioButtonWidthAdjust("BtnSocial_DisableBtn_Image", addMargin, _blockRadioButtons);
		RadioButtonWidthAdjust("BtnMentee_DisableBtn_Image", addMargin, _blockRadioButtons);
	}

	private void RadioButtonWidthAdjust(string spriteName, float addWidth, PatchBlock block)
	{
		// Looks the sprite up in _blockRadioButtons and returns without change when it is absent,
		// so an optional background piece may be missing.
		PatchBlock.Sprite3 sprite = _blockRadioButtons.FindPiece<PatchBlock.Sprite3>(spriteName);
		if (sprite == null)
			return ;
			
		sprite._width += addWidth;
		
		block.InvalidateSprite3(sprite);
	}

	void OnEnable()
	{
		// Runs on every enable: registers the digits '0' to '9' into font 13 from ten consecutive
		// maps of atlas 1 starting at index 20, so digit k uses map 20 + k, then lets the pager
		// set up its own font.
		PatchFont font = PatchBehaviour._worker.LoadFont(13) ;
		
		PatchWorker.Atlas atlas = PatchBehaviour._worker.LoadAtlas(1) ;
		
		int fTexture = font.AddTexture(atlas, 0) ;
		
		int fIndex = 20;
		font.AddChar('0', fTexture, atlas._maps[fIndex + 0]);
		font.AddChar('1', fTexture, atlas._maps[fIndex + 1]);
		font.AddChar('2', fTexture, atlas._maps[fIndex + 2]);
		font.AddChar('3', fTexture, atlas._maps[fIndex + 3]);
		font.AddChar('4', fTexture, atlas._maps[fIndex + 4]);
		font.AddChar('5', fTexture, atlas._maps[fIndex + 5]);
		font.AddChar('6', fTexture, atlas._maps[fIndex + 6]);
		font.AddChar('7', fTexture, atlas._maps[fIndex + 7]);
		font.AddChar('8', fTexture, atlas._maps[fIndex + 8]);
		font.AddChar('9', fTexture, atlas._maps[fIndex + 9]);

		paging.PagingFontInit();
	}


	void OnDisable()
	{
		// Drops the sleep-user invite handler that OnCompleteSendRequestMsg registers, so a reward
		// response arriving while this screen is disabled is not handled here.
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY, OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY);
	}

	private void OnDestroy()
	{
		// Saved before the handlers are removed; clamped so the value restored later stays within
		// 0..1.
		_currentScrollPos = Mathf.Clamp(_scrollView._scroll.y, 0f, 1f );
		
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_FRIEND_LIST_CANVAS, OnWOOPAROOMT_RES_FRIEND_LIST_CANVAS);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_ACCEPT_GAMEMATE, OnWOOPAROOMT_RES_ACCEPT_GAMEMATE);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_REJECT_GAMEMATE, OnWOOPAROOMT_RES_REJECT_GAMEMATE);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3, OnWOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_REMOVE_FRIEND, OnWOOPAROOMT_RES_REMOVE_FRIEND);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_CANCEL_GAMEMATE, OnWOOPAROOMT_RES_CANCEL_GAMEMATE);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS, OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS);
		NetworkDispatcher.RemoveMessageHandler((int)message_type.WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY, OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY);
	}

	/* method */
	private void RefreshSocialInfo()
	{

		// Each counter shows capacity minus the entries in the matching _playerInfo list, floored
		// at 0: a capacity of 5 with 7 entries shows 0.
		PatchBlock.Text freeGemCount = _freegemBlocks.FindPiece<PatchBlock.Text>("FreeGem_Count") ;
		freeGemCount.text = Mathf.Max(0, (int)Global.GetGemSendCapacity() - GameData.data._playerInfo._freeGemFriends.Count).ToString();
		_freegemBlocks.InvalidateText(freeGemCount) ;
		Global.SetSizeToFit(freeGemCount, _freegemBlocks, 40, false);

		
		PatchBlock.Text freeBoostCount = _freegemBlocks.FindPiece<PatchBlock.Text>("FreeBoost_Count") ;
		freeBoostCount.text = Mathf.Max(0, (int)Global.GetBoosterPerDay() - GameData.data._playerInfo._boosteds.Count).ToString();
		_freegemBlocks.InvalidateText(freeBoostCount) ;
		Global.SetSizeToFit(freeBoostCount, _freegemBlocks, 46, false);
		
		PatchBlock.Text freeFoodCount = _freegemBlocks.FindPiece<PatchBlock.Text>("FreeFood_Count") ;
		freeFoodCount.text = Mathf.Max(0, (int)Global.GetFoodPerDay() - GameData.data._playerInfo._specialFoods.Count).ToString();
		_freegemBlocks.InvalidateText(freeFoodCount) ;
		Global.SetSizeToFit(freeFoodCount, _freegemBlocks, 46, false);
	}

	/// <summary>
	/// Drops entries whose stamped _addTime is more than 172800 behind Timer.GetCurTime. Unstamped
	/// entries (0) are skipped, so a friend's clock starts only once a list response includes them.
	/// </summary>
	private void RemoveNewFriendByTime()
	{
		List<ulong> deleteList = new List<ulong>();
		ulong    currentTime = Timer.GetCurTime();
	
		foreach (var value in _newFriends)
		{
			NewFriendInfo friendInfo = value.Value;
		
			if (friendInfo._addTime == 0)
			{
				continue;
			}
			
			if (currentTime - friendInfo._addTime > 172800)
			{
				deleteList.Add(friendInfo._usn);
			}
		}
	
		// Removal waits until after the loop because a Dictionary can't be changed while it is
		// enumerated; the store is rewritten only when something was removed.
		if (deleteList.Count > 0)
		{
			foreach (var usn in deleteList)
			{
				_newFriends.Remove(usn);
			}
			
			SaveNewFriendToFile();
		}
	}

	public static void AddNewFriend(ulong usn, byte friendType = (byte)REMOVE_FRIEND_TYPE.NORMAL)
	{
		// Static so it needs no instance. A USN already present keeps its original time and type;
		// a new entry starts with _addTime 0 and is saved at once.
		if (!_newFriends.ContainsKey(usn))
		{
			NewFriendInfo newFriendInfo = new NewFriendInfo();
			newFriendInfo._usn = usn;
			newFriendInfo._addTime = 0;
			newFriendInfo._addType = friendType;
		
			_newFriends.Add(usn, newFriendInfo);
			
			SaveNewFriendToFile();
		}
	}

	private static void SaveNewFriendToFile()
	{
		// Serialises every entry as "usn time type" triples separated by single spaces, trimming
		// the final space: two entries give "11 0 1 22 500 0". An empty map stores an empty
		// string.
		string saveString = string.Empty;
		foreach (var value in _newFriends)
		{
			NewFriendInfo friendInfo = value.Value;
			string addString = string.Format("{0} {1} {2} ", friendInfo._usn, friendInfo._addTime, friendInfo._addType);
			saveString += addString;
		}
	
		if (saveString.Length > 0)
		{
			saveString = saveString.Substring(0, saveString.Length - 1);
		}
		PlayerPrefs.SetString(KEY_NEW_FRIEND + GameData.data._playerInfo._memberNo, saveString);
	}

	public static void LoadNewFriendFromFile()
	{
		// Returns without loading when the map already has entries, so in-memory entries aren't
		// overwritten by the stored copy.
		if (_newFriends.Count > 0)
		{
			return;
		}
	
		string saveString = PlayerPrefs.GetString(KEY_NEW_FRIEND + GameData.data._playerInfo._memberNo, string.Empty);
		
		if (saveString.Length == 0)
		{
			return;
		}
	
		const char delimiter = ' ';
		
		string[] savedStr = saveString.Split(delimiter);
	
		const int elementCount = 3;
		// A token count not divisible by three means the stored string is malformed, and nothing
		// is loaded.
		if (savedStr.Length % elementCount != 0)
		{
			return;
		}
	
		// Entries are built in a separate map and swapped in only after every token parses; any
		// parse failure returns and leaves _newFriends as it was. A repeated USN keeps its first
		// triple.
		Dictionary<ulong, NewFriendInfo> loadedData = new Dictionary<ulong, NewFriendInfo>();
	
		for (int i = 0; i < savedStr.Length; i +=3)
		{
			ulong usn;
			if (!ulong.TryParse(savedStr[i], out usn) )
			{
				return;
			}
			
			ulong addTime;
			if (!ulong.TryParse(savedStr[i + 1], out addTime) )
			{
				return;
			}
			
			byte addType;
			if (!byte.TryParse(savedStr[i + 2], out addType) )
			{
				return;
			}
			
			if (!loadedData.ContainsKey(usn))
			{
				NewFriendInfo newFriendInfo = new NewFriendInfo();
				newFriendInfo._usn = usn;
				newFriendInfo._addTime = addTime;
				newFriendInfo._addType = addType;
				
				loadedData.Add(usn, newFriendInfo);
			}
		}
	
		_newFriends = loadedData;
	}

	public void Show()
	{
		// Restarts a load. The invited list must be loaded before the list response runs
		// AddInviteFriend, and zero rows plus disabled tabs hold until a social-info response or a
		// list error restores them.
		LoadInvitedFriendList();

		_tableView._rowCount = 0;

		_friendState = State.None;
		RefreshEditButton();

		RefreshRadioButton();
		EnableRadioButtons(false);

		_waitingImage.ShowWaitingImage();
		_waitReward.HideWaitingImage();
		
		RemoveNewFriendByTime();

		_noFriendBlock.gameObject.SetActive(false);

		// AddInviteFriend reads UIKakaoRecommend._friendInviteInfo; social info is requested here
		// only while it is still null.
		if (UIKakaoRecommend._friendInviteInfo == null)
		{
			MyFriendList.RequestSocialInfo();
		}
		

		// Social mode fetches the whole list and registers its handler here. Mentee mode instead
		// clears proposals and filters the lists already in memory, so it shows mentees from the
		// last social load.
		switch (_sortType)
		{
		case SORT_SOCIAL:
			MyFriendList.RequestMyFriendList();
			NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_FRIEND_LIST_CANVAS), OnWOOPAROOMT_RES_FRIEND_LIST_CANVAS);
			break;
		case SORT_ONLYMENTEE:
			_receivedGameMateProposals.Clear();
			FilterFriendWithOnlyMentee();
			break;
		}
	}

	void ProposalListInit(List<FriendListInfo> proposalList, List<WOOPAROOMT_FRIEND_INFO_CANVAS> infoList)
	{
		// Rebuilds the list from the response, lets FilterProposalList reject proposals when the
		// friend list is full, then sorts the rest by nickname with string.CompareTo. The
		// invitable entry is inserted afterwards by the caller, so the sort never moves it.
		proposalList.Clear();
		for (int i = 0; i < infoList.Count; i++)
		{
			FriendListInfo friendInfo = new FriendListInfo();
			friendInfo.SetInfo(infoList[i], false);
			proposalList.Add(friendInfo);
		}

		FilterProposalList(proposalList);

		proposalList.Sort(
				delegate(FriendListInfo info1, FriendListInfo info2) {
					return info1.strNick.CompareTo(info2.strNick);
				}
		);
	}
	///<sumary>
	///친구가 모두 차서 안받을뿐인 신청인 경우 필터 해준다.
	///하지만 신청 리스트에 남아있어서 거절을 해줘야 한다.
	///</sumary>
	void FilterProposalList(List<FriendListInfo> proposalList)
	{
		// Returns at once unless MyFriendList already holds _limitFriendCount friends or more.
		// Otherwise every proposal from a user who is not already a normal friend gets a reject
		// request queued with Action and is removed locally; OnSendActions sends the queue once,
		// and each reject response passes through OnWOOPAROOMT_RES_REJECT_GAMEMATE.
		bool isOverFriendLimit = false;
		if (MyFriendList._friendList.Count >= MyFriendList._limitFriendCount)
		{
			isOverFriendLimit = true;
		}
		if (!isOverFriendLimit)
		{
			return;
		}
		List<FriendListInfo> filteredList = new List<FriendListInfo>();
		foreach (var proposal in proposalList)
		{
			if (!MyFriendList.isMyNormalFriend(proposal._unUSN))
			{
				filteredList.Add(proposal);
			}
		}
		if (filteredList.Count > 0)
		{
			FriendListInfo removeFriendInfo;
			foreach (var filterd in filteredList)
			{
				removeFriendInfo = filterd;
				WOOPAROOMT_REQ_REJECT_GAMEMATE req = new WOOPAROOMT_REQ_REJECT_GAMEMATE();
				req.unFriendUSN = removeFriendInfo._unUSN;
				ActionManager.instance.Action( req);
				
				int index = proposalList.FindIndex(friendInfo => friendInfo._unUSN == removeFriendInfo._unUSN);
				if (index != -1)
				{
					proposalList.RemoveAt(index);
				}
			}
			ActionManager.instance.OnSendActions();
		}
	}

	private void FilterFriendWithOnlyMentee()
	{
		// Replaces each list with the subset flagged _isMentee by MentorMenteeSet during the last
		// list response, then requests social info for the current page, whose response redraws
		// it.
		_friendListGameMate = _friendListGameMate.FindAll(info => info._isMentee);
		_friendList = _friendList.FindAll(info => info._isMentee);
		_newFriendList = _newFriendList.FindAll(info => info._isMentee);

		RequestSocialInfo();
	}

	void MentorMenteeSet(FriendListInfo newInfo,  ulong mentor, List<ulong> mentees)
	{
		// The mentor check comes first and returns, so a user who is both the mentor and in
		// mentees gets only _isMentor. Flags are only ever set to true here.
		if (newInfo._unUSN == mentor)
		{
			newInfo._isMentor = true;
			return;
		}
		
		if (mentees.IndexOf(newInfo._unUSN) != -1)
		{
			newInfo._isMentee = true;
		}
	}
		
	private void OnWOOPAROOMT_RES_ACCEPT_GAMEMATE(XDR.IMessage msg)
	{
		// Moves the accepted user out of every list and back into _newFriendList as a game mate,
		// placed by social point, and marks them new with _addTime 0. The proposal itself was
		// already removed when the accept button was pressed.
		WOOPAROOMT_RES_ACCEPT_GAMEMATE res = msg as WOOPAROOMT_RES_ACCEPT_GAMEMATE;
		if (res.unError != 0)
		{
			Global.ShowNetworkErrorPopup(res.unError);
			return;
		}
		ulong acceptFriendUsn = res.unFriendUSN;
		_friendList.RemoveAll(friendInfo => friendInfo._unUSN == acceptFriendUsn);
		_friendListGameMate.RemoveAll(friendListInfo => friendListInfo._unUSN == acceptFriendUsn);
		_newFriendList.RemoveAll(friendListInfo => friendListInfo._unUSN == acceptFriendUsn);
		
		FriendListInfo newInfo = new FriendListInfo();
		newInfo.SetInfo(res.newGameMateInfo, true);
		int index = GetInsertIndexBySocialPoint(_newFriendList,	res.newGameMateInfo.nSocialPoint);
		_newFriendList.Insert(index, newInfo);

		AddNewFriend(acceptFriendUsn);

		// MyFriendList's copy is updated or created, which can raise the friend count to the
		// limit, so FilterProposalList runs again before the page is redrawn; only this user's
		// social info is re-requested.
		FriendListInfo myFriendInfo = MyFriendList.GetFriendInfo(res.unFriendUSN);
		if (null == myFriendInfo)
		{
			FriendListInfo myFriendInfoNew = new FriendListInfo();
			myFriendInfoNew.SetInfo(res.newGameMateInfo, true);
			MyFriendList._friendList.Add(myFriendInfoNew._unUSN, myFriendInfoNew);
		} else
		{
			myFriendInfo.SetInfo(res.newGameMateInfo, true);
		}

		FilterProposalList(_receivedGameMateProposals);
		SetFriendListPage(paging._currentPageNo);

		RequestSocialInfo(acceptFriendUsn);
		// Each accept or reject response lowers this count; at 0 or below the new-mark on
		// ObjectMenu is refreshed.
		MyFriendList._waitingBestFriendResponseCount--;
		if (MyFriendList._waitingBestFriendResponseCount <= 0)
		{
			ObjectMenu.instance.RefreshNewMark();
		}
		
		string msgText = PatchBehaviour._worker.StringForKey("SuccessToAddGameMate");
		string strAdd = string.Format(msgText, Global.FilterTag(res.newGameMateInfo.strNick));
		UISimpleNoti.instance.Show(strAdd);
		QuestManager.instance.CheckQuestComplete(msg);
	}

	private bool RemoveGameMateProposal(ulong rejectFriendUsn)
	{
		// Removes the first proposal with this USN. A miss is logged as critical and returns
		// false; the callers here ignore the result.
		int removeIndex = _receivedGameMateProposals.FindIndex(infoSimple => infoSimple._unUSN == rejectFriendUsn);
		if (removeIndex != -1)
		{
			_receivedGameMateProposals.RemoveAt(removeIndex);
			return true;
		}
		Logger.Critical("fail to removeGameMateProposal {0}", rejectFriendUsn);
		return false;
	}

	private void OnWOOPAROOMT_RES_REJECT_GAMEMATE(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_REJECT_GAMEMATE res = msg as WOOPAROOMT_RES_REJECT_GAMEMATE;
		if (res.unError != 0)
		{
			Global.ShowNetworkErrorPopup(res.unError);
			return;
		}
		// The proposal was removed locally at click time, so a successful response only redraws
		// the page and lowers the pending count.
		SetFriendListPage(paging._currentPageNo);
		
		MyFriendList._waitingBestFriendResponseCount--;
		if (MyFriendList._waitingBestFriendResponseCount <= 0)
		{
			ObjectMenu.instance.RefreshNewMark();
		}
	}

	private void OnWOOPAROOMT_RES_FRIEND_LIST_CANVAS(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_FRIEND_LIST_CANVAS res = msg as WOOPAROOMT_RES_FRIEND_LIST_CANVAS;

		// On error the tabs are re-enabled and the waiting image hidden here, because no
		// social-info request follows to do it.
		if ( res.unError != 0 )
		{			
			EnableRadioButtons(true);
			
			Global.ShowNetworkErrorPopup( res.unError ) ;

			_waitingImage.HideWaitingImage();
			return ;
		}

		bool needSaveToFile = false;

		_newFriendList.Clear();
		_friendListGameMate.Clear();
		// Splits the response by _newFriends. Game mates go to _newFriendList whenever their USN
		// is present; plain friends only when the entry's type is not KAKAO_PURPOSE. Example: a
		// friend marked KAKAO_PURPOSE lands in _friendList, while the same mark on a game mate
		// puts it in _newFriendList.
		for (int i = 0 ; i < res.gameMateList.Count ; i ++ )
		{
			FriendListInfo friendListInfo = new FriendListInfo();
			friendListInfo.SetInfo(res.gameMateList[i], true);

			if (_newFriends.ContainsKey(friendListInfo._unUSN))
			{
				// First sighting starts the entry's expiry clock for RemoveNewFriendByTime; the
				// store is saved once after both loops.
				if (_newFriends[friendListInfo._unUSN]._addTime == 0)
				{
					_newFriends[friendListInfo._unUSN]._addTime = Timer.GetCurTime() ;
					needSaveToFile = true;
				}

				_newFriendList.Add(friendListInfo) ;
			}
			else
			{
				_friendListGameMate.Add(friendListInfo) ;
			}
			MentorMenteeSet(friendListInfo, res.mentor, res.mentee) ;
		}

		_friendList.Clear();
		for (int i = 0 ; i < res.friendList.Count ; i ++ )
		{
			FriendListInfo friendListInfo = new FriendListInfo();
			friendListInfo.SetInfo(res.friendList[i], false);

			// Friends to whom this player has a pending game-mate proposal are flagged, so OnCell
			// shows the cancel button for them.
			int sendIndex = res.sentGameMateProposals.FindIndex(usn => usn == friendListInfo._unUSN);
			if (sendIndex != -1)
			{
				friendListInfo._waitingBestFriendResponse = true;
			}


			if (_newFriends.ContainsKey(friendListInfo._unUSN)
				&& _newFriends[friendListInfo._unUSN]._addType != (byte)REMOVE_FRIEND_TYPE.KAKAO_PURPOSE)
			{
				if (_newFriends[friendListInfo._unUSN]._addTime == 0)
				{
					_newFriends[friendListInfo._unUSN]._addTime = Timer.GetCurTime() ;
					needSaveToFile = true;
				}

				_newFriendList.Add(friendListInfo);
			} else {
				_friendList.Add(friendListInfo) ;
			}
			MentorMenteeSet(friendListInfo, res.mentor, res.mentee) ;
		}

		ProposalListInit(_receivedGameMateProposals, res.receivedGameMateProposals);

		// At most one invitable row is added: AddSleepUser runs only when AddInviteFriend found no
		// candidate.
		if ( !AddInviteFriend(_receivedGameMateProposals) )
		{
			AddSleepUser(_receivedGameMateProposals);
		}

		// The social-info response, not this one, sets the row count and re-enables the tabs.
		RequestSocialInfo() ;

		if (needSaveToFile)
		{
			SaveNewFriendToFile();
		}
	}

	void LoadInvitedFriendList()
	{
		// Parses "time.usn," entries. The trailing comma leaves an empty last item, which fails
		// the two-part check and is skipped, as are unparsable parts. An entry counts while
		// Timer.GetCurTime is below its time plus Global.ONE_DAY_SEC; older entries are skipped in
		// memory but stay in the stored string.
		_invitedFriendList.Clear();
		ulong currentTime = Timer.GetCurTime();
		string savedData = PlayerPrefs.GetString(KEY_INVITED_FRIEND_LIST_IN_FRIENDLIST + GameData.data._playerInfo._memberNo, string.Empty);

		const char listDelimiter = ',';
		const char itemDelimiter = '.';

		string[] itemList = savedData.Split(listDelimiter);
		foreach (var item in itemList)
		{
			string[] itemInfo = item.Split(itemDelimiter);
			if (itemInfo.Length != 2)
			{
				continue;
			}

			ulong time = 0;
			if (!ulong.TryParse(itemInfo[0], out time))
			{
				continue;
			}

			if (currentTime >= time + Global.ONE_DAY_SEC)
			{
				continue;
			}

			ulong usn = 0;
			if (!ulong.TryParse(itemInfo[1], out usn))
			{
				continue;
			}
			_invitedFriendList.Add(usn);
		}
	}

	void SaveInvitedFriendList(ulong usn)
	{
		// Appends one entry to the stored string, e.g. "1000.55," for USN 55 invited at time 1000.
		string savedData = PlayerPrefs.GetString(KEY_INVITED_FRIEND_LIST_IN_FRIENDLIST + GameData.data._playerInfo._memberNo, string.Empty);
		savedData += Timer.GetCurTime() + "." + usn + ",";
		PlayerPrefs.SetString(KEY_INVITED_FRIEND_LIST_IN_FRIENDLIST + GameData.data._playerInfo._memberNo, savedData);
	}

	void AddSleepUser(List<FriendListInfo> friendList)
	{
		// Picks one random friend from MyFriendList who has _isKakaoFriend, is a sleep user and
		// was not invited in the last day, flags it invitable and puts it at the top of the given
		// list. The flag is set on the object held in MyFriendList._friendList itself.
		List<FriendListInfo> candidateList = new List<FriendListInfo>(MyFriendList._friendList.Values);

		// invitable 조건검사
		candidateList.RemoveAll(friendInfo => !friendInfo._isKakaoFriend
			|| !friendInfo.isSleepUser()
			|| _invitedFriendList.Contains(friendInfo._unUSN) );

		if (candidateList.Count <= 0)
		{
			return;
		}

		int selectedIndex = UnityEngine.Random.Range(0, candidateList.Count);
		FriendListInfo selectedUser = candidateList[selectedIndex];
		selectedUser._isInvitable = true;
		friendList.Insert(0, selectedUser);
	}

	bool AddInviteFriend(List<FriendListInfo> friendList)
	{
		// Returns false without touching the list when MyFriendList._kakaoFriendList is missing or
		// empty, when the daily invite cap is reached, or when every candidate was already invited
		// here or appears in UIKakaoRecommend._friendInviteInfo. Otherwise one random candidate is
		// flagged invitable and placed first, and true is returned.
		if (MyFriendList._kakaoFriendList == null || MyFriendList._kakaoFriendList.Count <= 0)
		{
			return false;
		}

		if ( _invitedFriendList.Count >= MAX_INVITE_FRIEND_COUNT_IN_FRIENDLIST )
		{
			return false;
		}

		List<FriendListInfo> candidateList = new List<FriendListInfo>(MyFriendList._kakaoFriendList.Values);

		// invitable 조건검사
		candidateList.RemoveAll(friendInfo =>
				_invitedFriendList.Contains(friendInfo._unUSN) || UIKakaoRecommend._friendInviteInfo.ContainsKey(friendInfo._unUSN));

		if (candidateList.Count <= 0)
		{
			return false;
		}

		int selectedIndex = UnityEngine.Random.Range(0, candidateList.Count);
		FriendListInfo selectedUser = candidateList[selectedIndex];
		selectedUser._isInvitable = true;

		//제안은 무조건 최상위.
		selectedUser._unLastLoginTime = Timer.GetCurTime();
		friendList.Insert(0, selectedUser);
		return true;
	}

	void RequestSocialInfo() 
	{
		// Asks for the social state of the friends on the current page. last is the page's row
		// count including proposals, and start skips the proposal rows on a full page: with a page
		// size of 10, two proposals and 25 friends, page 1 gives last 12 and start 2, so ordered
		// indices 2 to 11, the first ten friends.
		WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3 req = new WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3();
		req.unRequestTime = Timer.GetCurTime();
		req.unListType = SOCIAL_LIST_IN_FRIEND_LIST;

		int last = GetPageViewCount(paging._currentPageNo);
		int start = Mathf.Max(0, last - paging.ONE_PAGE_COUNT);
		for (int i = start; i < last; i++)
		{
			FriendListInfo friendInfo = GetOrderedFriendInfo(i + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			req.usns.Add(friendInfo._unUSN);
		}
		// With nothing to show, the request still goes out with an empty usns list, and its
		// response handler is where the no-friend block is shown.
		ActionManager.instance.SendAccumulatedAction(req);
	}

	private void RequestSocialInfo(ulong userUsn)
	{
		// Refreshes one user's social state; the response handler updates every row that user
		// occupies.
		WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3 req = new WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3();
		req.unRequestTime = Timer.GetCurTime();
		req.unListType = SOCIAL_LIST_IN_FRIEND_LIST;
		
		req.usns.Add(userUsn);
		
		ActionManager.instance.SendAccumulatedAction(req);
	}

	private void OnWOOPAROOMT_RES_REMOVE_FRIEND(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_REMOVE_FRIEND res = msg as WOOPAROOMT_RES_REMOVE_FRIEND;
		
		// Local lists were already updated in OnClickDeleteFriend; only a failure notice is shown,
		// passing the key "FailToDeleteFriend" straight to UISimpleNoti.
		if ( res.unError != 0 )
		{
			UISimpleNoti.instance.Show( "FailToDeleteFriend" ) ;
			return ;
		}
	}

	private void OnWOOPAROOMT_RES_CANCEL_GAMEMATE(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_CANCEL_GAMEMATE res = msg as WOOPAROOMT_RES_CANCEL_GAMEMATE;
	}

	private void OnWOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3 res = msg as WOOPAROOMT_RES_FRIEND_SOCIAL_LIST_3;
		
		// Responses of other list types return before any UI change. The tabs and waiting image
		// are restored even on error.
		if (res.unListType != SOCIAL_LIST_IN_FRIEND_LIST)
		{
			return;
		}
		
		EnableRadioButtons(true);
		_waitingImage.HideWaitingImage();
		
		if ( res.unError != 0 )
		{			
			Global.ShowNetworkErrorPopup( res.unError ) ;
			return ;
		}

		foreach ( var info2 in res.friendSocialInfoList )
		{
			WOOPAROOMT_FRIEND_SOCIAL_INFO info = info2.info;
			
			List<int> index = FindMemberIndex(info.unUSN);
			
			if (index.Count == 0)
			{
				continue;
			}
			
			// Each entry updates every ordered index FindMemberIndex returns, so a user in both a
			// proposal slot and a list gets both rows refreshed.
			foreach (var listIndex in index)
			{
				FriendListInfo friendInfo = GetOrderedFriendInfo(listIndex);
				friendInfo.SetSocialInfo(info);
			}
		}

		SetFriendListPage(paging._currentPageNo);

		// The no-friend block needs an empty first page, proposals included, in social mode; in
		// mentee mode it is hidden.
		if (GetPageViewCount(1) == 0 && _sortType == SORT_SOCIAL)
		{
			_noFriendBlock.gameObject.SetActive(true);
		} else {
			_noFriendBlock.gameObject.SetActive(false);
		}
	}


	private void SetFriendListPage(int pageNo) {
		// Sets the rows to the page's view count, plus one extra row when all friends together,
		// not counting proposals, exceed one page; OnCell draws that extra row as the pager.
		int viewCount = GetPageViewCount(pageNo);
		_tableView._rowCount = viewCount;
		if (_friendList.Count + _friendListGameMate.Count + _newFriendList.Count > paging.ONE_PAGE_COUNT)
		{
			_tableView._rowCount++ ;
		}

		_tableView.Invalidate() ;
		// A saved scroll position is applied only while active and once the table UI exists, and
		// is then reset to 0 so it is applied once.
		if ( gameObject.active && _tableView._ui != null && _currentScrollPos != 0.0f ){
			_tableView.UpdateTable( ref _scrollView._scroll, false ) ;
			_scrollView._scroll.y = _currentScrollPos;
			_scrollView.Invalidate() ;
			_currentScrollPos = 0.0f;
		}
	}

	void OnPhotoDownloadComplete( PhotoInfo photoInfo )
	{
		// Turns each ordered index of the downloaded user into a table row. Proposal slots map to
		// themselves; others become (index - proposals) % ONE_PAGE_COUNT + proposals. With a page
		// size of 10 and two proposals, index 25 becomes 23 % 10 + 2 = row 5, the row page 3 draws
		// it on.
		List<int> listIndex = FindMemberIndex(photoInfo._unUsn);
		int proposalCount = GetProposalCount();

		foreach (var orderIndex in listIndex)
		{
			int renderIndex = orderIndex - proposalCount;
			if (renderIndex < 0)
			{
				renderIndex = orderIndex;
			} else {
				renderIndex %= paging.ONE_PAGE_COUNT;
				renderIndex += proposalCount;
			}
			_tableView.Invalidate(renderIndex,0);	
		}
	}
	
	List<int> FindMemberIndex(ulong memberNo)
	{
		// Returns ordered indices matching GetOrderedFriendInfo, at most one per list, the first
		// match in each. A proposal beyond the shown slots has no row and is left out; the result
		// is empty when the USN is nowhere.
		List<int> foundIndex = new List<int>();

		int prosCount = GetProposalCount();

		int proposalIndex = _receivedGameMateProposals.FindIndex(friendInfo => friendInfo._unUSN == memberNo);
		if (proposalIndex != -1 && proposalIndex < prosCount )
		{
			foundIndex.Add(proposalIndex);
		}

		int newIndex = _newFriendList.FindIndex(friendInfo => friendInfo._unUSN == memberNo);
		if (newIndex != -1)
		{
			foundIndex.Add(newIndex+ prosCount);
		}

		int gmIndex = _friendListGameMate.FindIndex(friendInfo => friendInfo._unUSN == memberNo);
		if (gmIndex != -1)
		{
			foundIndex.Add(gmIndex + _newFriendList.Count + prosCount);
		}

		int friendIndex = _friendList.FindIndex(friendInfo => friendInfo._unUSN == memberNo);
		if (friendIndex != -1)
		{
			foundIndex.Add(friendIndex + _newFriendList.Count + _friendListGameMate.Count + prosCount);
		}	
		return foundIndex;
	}

	public static void DoActionAddFriendResponse(WOOPAROOMT_RES_ADD_FRIEND msg)
	{
		// Static, so it works without an instance. It runs the quest check first, then tells
		// ObjectMenu when the added user is the host of the land being visited, that is, neither
		// at home nor on a friend visit.
		QuestManager.instance.CheckQuestComplete(msg);
		// 방문 중인 집을 친구추가
		if (!GameData.data.IsHome() && !GameData.data.IsFriendVisit()
			&& msg.unFriendUSN == GameData.data._landHostInfo._memberNo )
		{
			ObjectMenu.instance.AddFriendInUserVisit();
		}
	}

	private int GetPageViewCount(int pageNo)
	{
		// Friend rows on the page, at most ONE_PAGE_COUNT, plus the proposal slots shown on every
		// page. With a page size of 10, 25 friends and two proposals, page 1 gives 12 and page 3
		// gives 5 + 2 = 7.
		return Mathf.Min(paging.ONE_PAGE_COUNT, _friendList.Count + _friendListGameMate.Count + _newFriendList.Count - (pageNo - 1) * paging.ONE_PAGE_COUNT) + GetProposalCount();
	}

	private int GetProposalCount()
	{
		// Proposals share the top rows of every page, at most ONE_PROPOSAL_COUNT of them.
		return Mathf.Min(ONE_PROPOSAL_COUNT, _receivedGameMateProposals.Count);
	}

	//proposal, new, game mate, friend
	private FriendListInfo GetOrderedFriendInfo(int index)
	{
		// The index is global across pages, with proposal slots first. With two proposals, one new
		// friend and three game mates, index 4 falls among game mates and returns
		// _friendListGameMate[1]. Past the end it logs and returns null; some button handlers
		// check for that null.
		int proposalCount = GetProposalCount();
		if (index < proposalCount) {
			return _receivedGameMateProposals[index];
		}

		if (index < proposalCount + _newFriendList.Count) {
			index -= proposalCount;
			return _newFriendList[index];
		}

		if (index < proposalCount + _newFriendList.Count + _friendListGameMate.Count) {
			index -= proposalCount + _newFriendList.Count;
			return _friendListGameMate[index];
		}

		if (index < proposalCount + _newFriendList.Count + _friendListGameMate.Count + _friendList.Count) {
			index -= proposalCount + _newFriendList.Count + _friendListGameMate.Count;
			return _friendList[index];
		}

		Logger.Critical("index out of bound in GetOrderedFriendInfo");
		return null ;
	}

	private void UpdatePhoto( FriendListInfo friendInfo, PatchUI.CellArgs arg, int rowIndex )
	{
		// Rows in a proposal slot that hold a real proposal, not an invitable friend, get the
		// proposal frame. A cached photo sets its atlas and texture with map 0; otherwise the
		// template picture from Start is used, with map 53 for proposals.
		PatchBlock.Sprite picture = arg.FindPiece<PatchBlock.Sprite>("Picture");
		PatchBlock.Sprite9 frame = arg.FindPiece<PatchBlock.Sprite9>("PictureFrame") ;

		PhotoInfo photoInfo = PhotoManager.instance.GetPhotoInfo(PhotoManager.PhotoKind.Picture, friendInfo._unUSN);

		int proposalCount = GetProposalCount();
		bool isProposal = false;
		if(rowIndex < proposalCount && !friendInfo._isInvitable)
		{
			isProposal = true;
		}
		if (isProposal)
		{
			frame._map = PICTURE_FRMAE_PROPOSAL;
		}
		else
		{
			frame._map = PICTURE_FRAME_NORMAL;
		}
		arg.block.InvalidateSprite9( frame ) ;

		if (photoInfo != null)
		{
			picture._atlas = photoInfo._atlasIndex ;
			picture._texture = photoInfo._textureIndex ;
			picture._map = 0 ;
		}
		else
		{
			picture._atlas		= _sourcePictureAtlasIndex;
			picture._texture	= _sourcePictureTextureIndex;
			if (isProposal)
			{
				picture._map	= 53;
			} else {
				picture._map	= _sourcePictureMapIndex;
			}
		}
		arg.block.InvalidateSprite(picture) ;
	}

	private ulong GetBestFriendUsn()
	{
		// Compares only the first entry of _friendList, _friendListGameMate and _newFriendList by
		// social point. highPoint starts at 1, so a top score of 0 names nobody and 0 is returned;
		// ties go to the later list because of <=. Example: 5, 5 and 3 picks the game mate.
		List<int> chatpoint = new List<int>();

		chatpoint.Add(0);
		chatpoint.Add(0);
		chatpoint.Add(0);

		if (_friendList.Count > 0)
		{
			chatpoint[0] = _friendList[0]._socialPoint;
		}

		if (_friendListGameMate.Count > 0)
		{
			chatpoint[1] = _friendListGameMate[0]._socialPoint;
		}

		if (_newFriendList.Count > 0)
		{
			chatpoint[2] = _newFriendList[0]._socialPoint;
		}

		int winner = -1;
		int highPoint = 1;
		for(int i = 0; i < chatpoint.Count ; ++i)
		{
			if( highPoint <= chatpoint[i] )
			{
				highPoint = chatpoint[i];
				winner = i;
			}			 
		}
		chatpoint.Clear();

		switch(winner)
		{
		case 0:
			if (_friendList.Count > 0)
			{
				return _friendList[0]._unUSN;
			}
			break;
		case 1:
			if (_friendListGameMate.Count > 0)
			{
				return _friendListGameMate[0]._unUSN;
			}
			break;
		case 2:
			if (_newFriendList.Count > 0)
			{
				return _newFriendList[0]._unUSN;
			}
			break;
		}
		return 0;
	}


	void AlignFrameList(List<PatchBlock.Text> frameList, PatchBlock cellBlock, int addMargin = 0)
	{
		// Stacks the texts centred near y = 2. Total height is the sum of heights plus 3 between
		// items plus addMargin; two 20-high texts give 43, the cursor starts at 2 + 21.5 = 23.5,
		// the first centre is 13.5, the cursor drops to 0.5, and the second centre is -9.5.
		int totalHeight = 0;
		foreach(PatchBlock.Text frame in frameList)
		{
			totalHeight += Global.GetTextHeight(frame, cellBlock);
		}

		const int itemMargin = 3 ;
		totalHeight += Mathf.Max (0, frameList.Count - 1) * itemMargin + addMargin;
		const int VERTICAL_MARGIN = 2 ;

		float move = totalHeight / 2f ;	
		float currentX = VERTICAL_MARGIN + move;
		foreach(PatchBlock.Text frame in frameList)
		{
			frame._frame._position.y = currentX - Global.GetTextHeight(frame, cellBlock) / 2f;
			currentX -= Global.GetTextHeight(frame, cellBlock) + 3;
		}
	}

	#region cell update function

	/// <summary>
	/// Fills one table row. Rows past the page view count are ignored; the row equal to it is the
	/// pager row. Every branch sets each widget's hidden flag, since the same pieces serve
	/// proposal, invitable, friend and pager rows.
	/// </summary>
	public void OnCell( PatchUI.EventArgs inputArg )
	{
		PatchUI.CellArgs arg = inputArg as PatchUI.CellArgs ;
		
		int row				= arg._cell._row ;
		int pageViewCount	= GetPageViewCount(paging._currentPageNo) ;

		if ( row < 0 || row > pageViewCount )
			return ;

		PatchBlock.Text levelText = arg.FindPiece<PatchBlock.Text>("LevelText");
		PatchBlock.Sprite levelBackground = arg.FindPiece<PatchBlock.Sprite>("LevelBG");
		PatchBlock.Text playerId = arg.FindPiece<PatchBlock.Text>("IdText");
		PatchBlock.Text playerTitle = arg.FindPiece<PatchBlock.Text>("IdTitleText");
		PatchBlock.Text gameMateProposalText = arg.FindPiece<PatchBlock.Text>("IdTextGameMateProposal");
		PatchBlock.Sprite3 backgroundNormal = arg.FindPiece<PatchBlock.Sprite3>("BG_Normal") ;
		PatchBlock.Sprite3 backgroundGameMate = arg.FindPiece<PatchBlock.Sprite3>("BG_GameMate");
		
		PatchBlock.Control imgSocialFoodControl = arg.FindPiece<PatchBlock.Control>("ImgSocial_Food_Control");
		PatchBlock.Control imgSocialBoostControl = arg.FindPiece<PatchBlock.Control>("ImgSocial_Booster_Control");
		PatchBlock.Control imgSocialGemControl = arg.FindPiece<PatchBlock.Control>("ImgSocial_Gem_Control");

		PatchBlock.Control bestFriendProposeControl = arg.FindPiece<PatchBlock.Control>("BtnBestFriend");
		PatchBlock.Control bestFriendCancelControl = arg.FindPiece<PatchBlock.Control>("BtnBestFriendRequestCancel");
		
		PatchBlock.Control giveJewelControl = arg.FindPiece<PatchBlock.Control>("BtnGiveJewel");
		
		PatchBlock.Control acceptControl = arg.FindPiece<PatchBlock.Control>("BtnFriendRequestAccept");
		PatchBlock.Control denyControl = arg.FindPiece<PatchBlock.Control>("BtnFriendRequestDeny");
		
		PatchBlock.Control visitControl = arg.FindPiece<PatchBlock.Control>("BtnVisitFriend");
		
		PatchBlock.Sprite bestFriendMark = arg.FindPiece<PatchBlock.Sprite>("ImgBestFriend");
		
		PatchBlock.Control leftGroupControl = arg.FindPiece<PatchBlock.Control>("LeftGroup");

		
		PatchBlock.Control deleteControl = arg.FindPiece<PatchBlock.Control>("BtnDeleteFriend");
		
		PatchBlock.Sprite mentorMark = arg.FindPiece<PatchBlock.Sprite>("Mentor");
		PatchBlock.Sprite menteeMark = arg.FindPiece<PatchBlock.Sprite>("Mentee");
		PatchBlock.Sprite icon_NewFriend = arg.FindPiece<PatchBlock.Sprite>("Icon_NewFriend");

		PatchBlock.Sprite icon_kakao = arg.FindPiece<PatchBlock.Sprite>("Icon_Kakao");
		PatchBlock.Sprite guildMarkSprite = arg.FindPiece<PatchBlock.Sprite>("GuildMark");
		PatchBlock.Text guildNameText = arg.FindPiece<PatchBlock.Text>("GuildName");
		PatchBlock.Control btnInviteFriend = arg.FindPiece<PatchBlock.Control>("BtnInviteFriend");
		PatchBlock.Control groupInviteReward = arg.FindPiece<PatchBlock.Control>("GroupInviteReward");

		// isMyPortion marks the pager row, where every friend widget is hidden.
		bool isMyPortion = (row >= pageViewCount) ;
		
		imgSocialFoodControl._frame._hidden = isMyPortion ;
		imgSocialBoostControl._frame._hidden = isMyPortion ;
		imgSocialGemControl._frame._hidden = isMyPortion ;
		bestFriendProposeControl._frame._hidden = isMyPortion ;
		giveJewelControl._frame._hidden = isMyPortion ;
		acceptControl._frame._hidden = isMyPortion ;
		denyControl._frame._hidden = isMyPortion ;
		visitControl._frame._hidden = isMyPortion ;
		leftGroupControl._frame._hidden = isMyPortion ;
		deleteControl._frame._hidden = isMyPortion ;
		mentorMark._frame._hidden = isMyPortion;
		menteeMark._frame._hidden = isMyPortion;
		icon_NewFriend._frame._hidden = isMyPortion;
		icon_kakao._frame._hidden = isMyPortion;

		// These start hidden on every call; only the guild and invitable branches show them.
		guildMarkSprite._frame._hidden = true;
		guildNameText._frame._hidden = true;
		btnInviteFriend._frame._hidden = true;
		groupInviteReward._frame._hidden = true;

		PatchBlock block ;
		PatchBlock pageCtrBlock;
		// The cell has two groups; the one whose patcher is named "Paging" drives the pager and
		// the other draws the friend row.
		if (arg._cell._groups[0]._patcher.name == "Paging")
		{
			pageCtrBlock = (PatchBlock)arg._cell._groups[0]._patcher;
			block = (PatchBlock)arg._cell._groups[1]._patcher;
		} else
		{
			pageCtrBlock = (PatchBlock)arg._cell._groups[1]._patcher;
			block = (PatchBlock)arg._cell._groups[0]._patcher;
		}
		paging.PagingInit(arg, pageCtrBlock, !isMyPortion);

		block.InvalidateFrame(bestFriendProposeControl._frame);
		block.InvalidateFrame(giveJewelControl._frame);
		block.InvalidateFrame(acceptControl._frame);
		block.InvalidateFrame(denyControl._frame);
		block.InvalidateFrame(visitControl._frame);
		block.InvalidateFrame(deleteControl._frame);
		
		block.InvalidateControl(imgSocialFoodControl);
		block.InvalidateControl(imgSocialBoostControl);
		block.InvalidateControl(imgSocialGemControl);
		block.InvalidateControl(bestFriendProposeControl);
		block.InvalidateControl(giveJewelControl);
		block.InvalidateControl(acceptControl);
		block.InvalidateControl(denyControl);
		block.InvalidateControl(visitControl);
		block.InvalidateControl(btnInviteFriend);
		block.InvalidateControl(groupInviteReward);
		block.InvalidateControl(leftGroupControl);
		block.InvalidateControl(deleteControl);

		block.InvalidateSprite3( backgroundNormal );
		block.InvalidateSprite3( backgroundGameMate );
		
		block.InvalidateFrame(bestFriendCancelControl._frame);
		block.InvalidateControl(bestFriendCancelControl);

		block.InvalidateFrame(guildMarkSprite._frame);
		block.InvalidateFrame(guildNameText._frame);
		block.InvalidateFrame(icon_kakao._frame);
		block.InvalidateFrame(icon_NewFriend._frame);

		if (isMyPortion)
		{
			backgroundNormal._frame._hidden = false ;
			backgroundGameMate._frame._hidden = true ;

			bestFriendCancelControl._frame._hidden = true;

			// The pager's total counts the proposal slots once on top of all friends.
			int maxRowCount = _friendList.Count + _friendListGameMate.Count + _newFriendList.Count + GetProposalCount();
			paging.ShowPagingBlock(maxRowCount);
		}
		else
		{
			bestFriendMark._frame._hidden = true ;
			bool isNormalUiType = true;
			
			int proposalCount = GetProposalCount();
			FriendListInfo renderInfo = null;
			// Proposal slots use the row as the ordered index with no page offset, so the same
			// proposals head every page.
			if (row < proposalCount) {
				renderInfo = GetOrderedFriendInfo(row);
				// Invitable friend: shows the nickname, the invite button and, unless the user is
				// a sleep user, the reward group, and hides the level, proposal text and every
				// action button.
				if (renderInfo._isInvitable) {
					isNormalUiType = false;

					icon_NewFriend._frame._hidden = true;
					playerId._frame._hidden = false;
					playerId.text	= renderInfo.strNick;
					playerId._frame._color	= Color.black;
					playerId._width = _tableView._colWidth - 730;
					int playerIdWidth = Global.GetTextWidth(playerId, block);
					// Centres the name half its width past levelText's x minus half of LevelBG's
					// width plus 6, so its left edge sits at that point.
					playerId._frame._position.x	= Mathf.Floor(levelText._frame._position.x - levelBackground._width / 2 + 6 + playerIdWidth / 2f);

					btnInviteFriend._frame._hidden = false;
					if (renderInfo.isSleepUser())
					{
						groupInviteReward._frame._hidden = true;
					} else {
						groupInviteReward._frame._hidden = false;
					}
					levelText._frame._hidden = true;
					levelBackground._frame._hidden = true;
					gameMateProposalText._frame._hidden = true;
					playerTitle._frame._hidden = true;
					acceptControl._frame._hidden = true;
					denyControl._frame._hidden = true;
					bestFriendProposeControl._frame._hidden = true;
					bestFriendCancelControl._frame._hidden = true;
					giveJewelControl._frame._hidden = true;
					visitControl._frame._hidden = true;
					
					backgroundNormal._frame._hidden = false ;
					backgroundGameMate._frame._hidden = true ;
					
					imgSocialFoodControl._frame._hidden = true;
					imgSocialBoostControl._frame._hidden = true;
					imgSocialGemControl._frame._hidden = true;
					
					deleteControl._frame._hidden = true;
				} else {
					// Real proposal: a formatted proposal line with accept and deny buttons on the
					// game-mate background.
					icon_NewFriend._frame._hidden = true;
					playerId._frame._hidden = true;
					levelText._frame._hidden = true;
					levelBackground._frame._hidden = true;
					gameMateProposalText._frame._hidden = false;
					string msgText = PatchBehaviour._worker.StringForKey("ReceivedGameMateProposalId");
					gameMateProposalText.text = string.Format(msgText, renderInfo.strNick);
					gameMateProposalText._frame._color = Color.white ;
					gameMateProposalText._width = _tableView._colWidth - 500;
					gameMateProposalText._frame._position.x = Mathf.Floor(levelText._frame._position.x - levelBackground._width / 2);
					gameMateProposalText._frame._position.y = 2;
					
					playerTitle._frame._hidden = true;
					
					acceptControl._state = PatchBehaviour.Frame.State.Up;
					acceptControl._frame._hidden = false;
					denyControl._state = PatchBehaviour.Frame.State.Up;
					denyControl._frame._hidden = false;
					
					bestFriendProposeControl._frame._hidden = true;
					bestFriendCancelControl._frame._hidden = true;
					giveJewelControl._frame._hidden = true;
					visitControl._frame._hidden = true;
					
					backgroundNormal._frame._hidden = true ;
					backgroundGameMate._frame._hidden = false ;
					
					imgSocialFoodControl._frame._hidden = true;
					imgSocialBoostControl._frame._hidden = true;
					imgSocialGemControl._frame._hidden = true;
					
					deleteControl._frame._hidden = true;
				}
				if ( renderInfo._isMentor )
				{
					mentorMark._frame._hidden = false;
				}else
				{
					mentorMark._frame._hidden = true;
				}

				if ( renderInfo._isMentee && !renderInfo._isMentor)
				{
					menteeMark._frame._hidden = false;
				}else
				{
					menteeMark._frame._hidden = true;
				}
			} else {
				// Friend rows add the page offset; GetOrderedFriendInfo then subtracts the
				// proposal slots.
				int orderIndex = row + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT;
				renderInfo = GetOrderedFriendInfo(orderIndex);
				if (renderInfo._isGameMate) {
					bestFriendMark._frame._hidden = false ;
				}
				if (_newFriends.ContainsKey(renderInfo._unUSN))
				{
					// Matches the list split: a KAKAO_PURPOSE mark on a friend who is not a game
					// mate shows no new icon.
					if (_newFriends[renderInfo._unUSN]._addType == (byte)REMOVE_FRIEND_TYPE.KAKAO_PURPOSE && !renderInfo._isGameMate)
					{
						icon_NewFriend._frame._hidden = true;
					} else
					{
						icon_NewFriend._frame._hidden = false;
					}
				} else { // new마크를 지우기 위해
					icon_NewFriend._frame._hidden = true;
				}
				playerId._frame._hidden = false;
				levelText._frame._hidden = false;
				levelBackground._frame._hidden = false;
				gameMateProposalText._frame._hidden = true;

				levelText.text = Mathf.Max(1, renderInfo._userLevel).ToString();

				playerId.text	= renderInfo.strNick;

				List<PatchBlock.Text> frameList = new List<PatchBlock.Text>();
				// Recomputed and written to _playerInfo._bestFriend on every friend-row draw.
				ulong bestFriend = GetBestFriendUsn();
				GameData.data._playerInfo._bestFriend = bestFriend;
				// The title is added before the name, so AlignFrameList stacks it above;
				// "MyBestFriendText" wins when the row is this player's best friend.
				if ( bestFriend == renderInfo._unUSN || renderInfo._imYourBestFriend )
				{
					playerTitle._frame._hidden = false;
					playerTitle.text = "ImYourBestFriendText";
					if ( bestFriend == renderInfo._unUSN)
					{
						playerTitle.text = "MyBestFriendText";
					}
					playerTitle._string = -1;
					
					frameList.Add(playerTitle);
					frameList.Add(playerId);
					
					int addWidth = Global.GetTextWidth(playerTitle, block);
					playerTitle._frame._position.x	= Mathf.Floor(levelText._frame._position.x + levelBackground._width / 2 + 6 + addWidth / 2f);
				}
				else
				{
					frameList.Add(playerId);
					playerTitle._frame._hidden = true ;
				}

				playerId._frame._color	= Color.black;

				playerId._width = _tableView._colWidth - 730;

				int xVal = Global.GetTextWidth(playerId, block);
				// Puts the name's left edge at levelText's x plus half of LevelBG's width plus 6.
				playerId._frame._position.x	= Mathf.Floor(levelText._frame._position.x + levelBackground._width / 2 + 6 + xVal / 2f);

				int additionalMargin = 0;

				//길드 관련 처리
				if (renderInfo._strGuildName != string.Empty)
				{

					// The guild line goes below the name; additionalMargin adds 3 to the stack
					// height, and the guild text is then moved 3 lower, with the mark one unit
					// above it.
					guildMarkSprite._map = UIGuildList.GetGuildMarkMapIndex(renderInfo._nGuildGrade);
					block.InvalidateSprite(guildMarkSprite);
					
					guildMarkSprite._frame._hidden = false;
					guildNameText._frame._hidden = false;

					guildNameText.text = renderInfo._strGuildName;
					guildNameText._width = _tableView._colWidth - 730;
					block.InvalidateText(guildNameText);

					frameList.Add(guildNameText);

					additionalMargin = 3;
				}
				

				//길드 유뮤에 따라서 순서를 재조정
				AlignFrameList(frameList, block, additionalMargin);
				if (additionalMargin != 0)
				{
					guildNameText._frame._position.y -= additionalMargin;
					guildMarkSprite._frame._position.y = guildNameText._frame._position.y + 1;
				}

				// In normal mode the social icons are enabled per _canCrop, _canBooster and
				// _canGem. Non-game-mates get an active propose button, or, while a proposal is
				// pending, a disabled propose button plus the cancel button; game mates get
				// neither.
				if ( _friendState == State.None )
				{
					deleteControl._frame._hidden = true;
					
					imgSocialFoodControl._state = renderInfo._canCrop ? PatchBehaviour.Frame.State.Up : PatchBehaviour.Frame.State.Disabled ;
					imgSocialBoostControl._state = renderInfo._canBooster ? PatchBehaviour.Frame.State.Up : PatchBehaviour.Frame.State.Disabled ;
					imgSocialGemControl._state = renderInfo._canGem ? PatchBehaviour.Frame.State.Up : PatchBehaviour.Frame.State.Disabled ;
					
					bool isGameMate = renderInfo._isGameMate;
					bestFriendProposeControl._frame._hidden = isGameMate;
					bestFriendCancelControl._frame._hidden = isGameMate;

					if (!isGameMate)
					{
						if (!renderInfo._waitingBestFriendResponse)
						{
							bestFriendProposeControl._state = PatchBehaviour.Frame.State.Up;
							bestFriendCancelControl._frame._hidden = true;
							bestFriendCancelControl._state = PatchBehaviour.Frame.State.Disabled;

						} else
						{
							bestFriendProposeControl._state = PatchBehaviour.Frame.State.Disabled;
							bestFriendCancelControl._frame._hidden = false;
							bestFriendCancelControl._state = PatchBehaviour.Frame.State.Up;
						}
					}
					giveJewelControl._frame._hidden = false;
				}
				else
				{
					// Editing mode shows delete for game mates and for friends without
					// _isKakaoFriend; the delete handler refuses a non-game-mate with
					// _isKakaoFriend anyway.
					if (renderInfo._isGameMate)
					{
						deleteControl._frame._hidden = false;
					} else {
						deleteControl._frame._hidden = renderInfo._isKakaoFriend;
					}
					
					imgSocialFoodControl._frame._hidden = true;
					imgSocialBoostControl._frame._hidden = true;
					imgSocialGemControl._frame._hidden = true;
					
					bestFriendCancelControl._frame._hidden = true;
					bestFriendProposeControl._frame._hidden = true;
					giveJewelControl._frame._hidden = true;
				}
				
				acceptControl._frame._hidden = true;
				denyControl._frame._hidden = true;
				visitControl._frame._hidden = false;
				
				backgroundNormal._frame._hidden = false ;
				backgroundGameMate._frame._hidden = true ;

				if ( renderInfo._isMentor )
				{
					mentorMark._frame._hidden = false;
				}
				else
				{
					mentorMark._frame._hidden = true;
				}

				if ( renderInfo._isMentee && !renderInfo._isMentor)
				{
					menteeMark._frame._hidden = false;
				}
				else
				{
					menteeMark._frame._hidden = true;
				}
			}
			// Hides that icon for friends without _isKakaoFriend and for invitable rows; otherwise
			// it keeps the value set from isMyPortion.
			if (!renderInfo._isKakaoFriend || !isNormalUiType)
			{
				icon_kakao._frame._hidden = true ;
			}
			block.InvalidateFrame(bestFriendMark._frame);
			// A missing photo is requested by USN when there is no URL, and by the info otherwise;
			// OnPhotoDownloadComplete redraws the rows, and UpdatePhoto draws the default picture
			// meanwhile.
			if ( !PhotoManager.instance.isExistInPhotoList( PhotoManager.PhotoKind.Picture, renderInfo._unUSN ) )
			{
				if(string.IsNullOrEmpty(renderInfo._photoUrl))
				{
					PhotoManager.instance.TryDownloadPhoto(renderInfo._unUSN, OnPhotoDownloadComplete);
				} else
				{
					PhotoManager.instance.TryDownloadPhoto(renderInfo, OnPhotoDownloadComplete);
				}
			}
			UpdatePhoto(renderInfo, arg, row);
			
			block.InvalidateText(levelText);
			block.InvalidateFrame(levelText._frame);
			block.InvalidateFrame(levelBackground._frame);
			
			block.InvalidateText(playerId);
			block.InvalidateFrame(playerId._frame);
			
			block.InvalidateText(gameMateProposalText);
			block.InvalidateFrame(gameMateProposalText._frame);
			
			block.InvalidateText(playerTitle);
			block.InvalidateFrame(playerTitle._frame);

			block.InvalidateFrame(bestFriendProposeControl._frame);
		}
		
		// Widens the backgrounds, the visit control and its black cover to colWidth - 16 and moves
		// the side controls by half of the cover's growth: the left group left, the rest right.
		// With a 747 column and a 600 cover the shift is floor(131 / 2) = 65; the cover then
		// equals the new width, so later calls shift by 0.
		if ( backgroundNormal._width != _tableView._colWidth )
		{		
			float ADD_WIDTH = _tableView._colWidth - 16 ;
			backgroundNormal._width = ADD_WIDTH ;
			backgroundGameMate._width = ADD_WIDTH ;

			PatchBlock.Sprite3 blackCover = arg.FindPiece<PatchBlock.Sprite3>("BtnVisitFriend_BlackImage");
			float coverAdjust = Mathf.Floor((ADD_WIDTH - blackCover._width) / 2);

			visitControl._width = ADD_WIDTH;
			blackCover._width =	ADD_WIDTH;
			block.InvalidateSprite3( blackCover ) ;

			leftGroupControl._frame._position.x -= coverAdjust;
			deleteControl._frame._position.x += coverAdjust;
			imgSocialFoodControl._frame._position.x += coverAdjust;
			imgSocialBoostControl._frame._position.x += coverAdjust;
			imgSocialGemControl._frame._position.x += coverAdjust;
			bestFriendCancelControl._frame._position.x += coverAdjust;
			acceptControl._frame._position.x += coverAdjust;
			denyControl._frame._position.x += coverAdjust;
			giveJewelControl._frame._position.x += coverAdjust;
			bestFriendProposeControl._frame._position.x += coverAdjust;
			btnInviteFriend._frame._position.x += coverAdjust;
			groupInviteReward._frame._position.x += coverAdjust;
			paging.AdjustPagingControls(coverAdjust);
		}
		// On iOS builds or in the tutorial the gem-gift button is hidden, and the propose and
		// cancel buttons take its x position.
		if (Global.isiOSBuild() || UISocial._isOpenedInTutorial)
		{
			giveJewelControl._frame._hidden = true ;
			bestFriendProposeControl._frame._position.x = giveJewelControl._frame._position.x;
			bestFriendCancelControl._frame._position.x = giveJewelControl._frame._position.x;
		}
	}
	
	#endregion /* cell update function */
	#region action

	private void AcceptGameMateProposal(FriendListInfo friendInfo)
	{
		// Stops when MyFriendList.checkOverFriendLimit returns true. Otherwise the proposal is
		// removed locally and the page redrawn before the response, which then moves the user into
		// _newFriendList.
		if(MyFriendList.checkOverFriendLimit(friendInfo._unUSN))
		{
			return;
		}

		WOOPAROOMT_REQ_ACCEPT_GAMEMATE req = new WOOPAROOMT_REQ_ACCEPT_GAMEMATE();
		req.unFriendUSN = friendInfo._unUSN;
		ActionManager.instance.SendAccumulatedAction(req);
		RemoveGameMateProposal(req.unFriendUSN);
		SetFriendListPage(paging._currentPageNo);
	}

	/// <summary>
	/// Returns the first index with fewer points than the given value, so the list stays in
	/// descending order. With no such entry it returns Count, which appends at the end.
	/// </summary>
	private int GetInsertIndexBySocialPoint(List<FriendListInfo> friendList, int socialPoint)
	{
		// Example: points 9, 7, 7, 3 with a new value of 7 give index 3, after the equal entries;
		// a value of 10 gives 0.
		int index = friendList.Count;
		for (int i = 0; i < friendList.Count; i++)
		{
			if (friendList[i]._socialPoint < socialPoint)
			{
				index = i;
				break;
			}
		}
		
		return index;
	}

	private void RefreshCurrentPage()
	{
		// Used after a page change: asks for the new page's social info and shows zero rows with
		// the waiting image until that response arrives.
		RequestSocialInfo();
		_waitingImage.ShowWaitingImage();
		_tableView._rowCount = 0;
		_tableView.Invalidate();
	}

	private void EnableRadioButtons(bool isEnable)
	{
		// The disable overlays are hidden when the tabs are enabled and shown while a load is
		// pending.
		PatchBlock.Control btnSocialDisable = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnSocial_DisableBtn");
		PatchBlock.Control btnMenteeDisable = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnMentee_DisableBtn");
		btnSocialDisable._frame._hidden = isEnable;
		btnMenteeDisable._frame._hidden = isEnable;
		_blockRadioButtons.InvalidateControl(btnSocialDisable);
		_blockRadioButtons.InvalidateControl(btnMenteeDisable);
	}

	private void RefreshRadioButton()
	{
		PatchBlock.Control btnSocial = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnSocial");
		PatchBlock.Control btnMentee = _blockRadioButtons.FindPiece<PatchBlock.Control>("BtnMentee");
		// The selected tab is drawn Down and the other Up.
		btnSocial._state = PatchBehaviour.Frame.State.Up;
		btnMentee._state = PatchBehaviour.Frame.State.Up;
		switch (_sortType)
		{
		case SORT_SOCIAL:
			btnSocial._state = PatchBehaviour.Frame.State.Down;
			break;
		case SORT_ONLYMENTEE:
			btnMentee._state = PatchBehaviour.Frame.State.Down;
			break;
		}
		_blockRadioButtons.InvalidateControl(btnSocial);
		_blockRadioButtons.InvalidateControl(btnMentee);
	}

	public void OnClickButton( PatchUI.EventArgs inputArg )
	{
		PatchUI.ControlArgs arg = inputArg as PatchUI.ControlArgs ;
		// Names other than BtnSocial and BtnMentee are ignored. A tab click, even on the current
		// tab, resets to page 1 and scroll 0 and reloads through Show.
		switch (arg.name)
		{
		case "BtnSocial":
			_sortType = SORT_SOCIAL;
			break;
		case "BtnMentee":
			_sortType = SORT_ONLYMENTEE;
			break;
		default:
			return;
		}
		paging._currentPageNo = 1 ;

		_currentScrollPos = 0.0f;
		Show() ;
	}
	private void OnClickInviteFriend(CommonPopup.CLICK_BUTTON clickedBtn)
	{
		// Acts only on OK, and only when _selectedIndex is a shown proposal slot.
		if (clickedBtn != CommonPopup.CLICK_BUTTON.OK)
		{
			return;
		}

		int pageViewCount	= GetPageViewCount(paging._currentPageNo) ;
		if ( _selectedIndex < 0 || _selectedIndex > pageViewCount )
			return ;

		int proposalCount = GetProposalCount();
		if (_selectedIndex >= proposalCount)
		{
			return;
		}

		FriendListInfo friendInfo = GetOrderedFriendInfo(_selectedIndex);
		const string STR_KEY = "SendInviteMsgToFacebookFriend";
		string msgText = PatchBehaviour._worker.StringForKey(STR_KEY);
		string strAdd = string.Format(msgText, GameData.data._playerInfo.nickname);

		FBSendShareLogToServer.Send(FBSendShareLogToServer.ShareInfoType.SHARE_INFO_INVITE_REQUEST_WINDOW_FACEBOOK_FRIEND);
		string strMsg = strAdd;
		// Sends through FBManager.SendRequestMsg using the friend's _fbId; the waiting image and
		// blind stay until a reward response, WaitRewardTimeout or a send failure hides them.
		FBManager.SendRequestMsg(friendInfo._fbId, "Invite", strMsg, OnCompleteSendRequestMsg);
		_waitReward.ShowWaitingImage();
		UIBlind.Show (_waitReward.gameObject);

		// The invite is recorded in UIKakaoRecommend, _invitedFriendList and PlayerPrefs at once,
		// before OnCompleteSendRequestMsg reports the outcome, and the row leaves the proposal
		// list.
		_inviteFriend = friendInfo;
		
		// 초대한 친구를 저장하고
		UIKakaoRecommend._friendInviteInfo[friendInfo._unUSN] = friendInfo._unUSN;
		// 조대한 카운트 하나 추가. 이건 서버로부터 조건검색시 최대값을 넘기지 않기 위해 임시로.
		UIKakaoRecommend._todayInviteCount++;
		
		_invitedFriendList.Add(_inviteFriend._unUSN);
		SaveInvitedFriendList(_inviteFriend._unUSN);

		RemoveGameMateProposal(_inviteFriend._unUSN);
		_tableView.Invalidate();
	}

	private void HideWaitRewardImages()
	{
		_waitReward.HideWaitingImage();
		UIBlind.Hide (_waitReward.gameObject);
	}

	private void WaitRewardTimeout()
	{
		// Called by name through Invoke ten seconds after a successful send. Clearing
		// _inviteFriend makes a late reward response skip the popup.
		HideWaitRewardImages();

		_inviteFriend = null;

		PopupWindow popup = new PopupWindow();
		popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
		popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
		popup._text = "Error_Network_WaitRewardTimeout";
		CommonPopup.instance.Show(popup);
	}

	private void OnCompleteSendRequestMsg(bool isSuccess)
	{
		// On success a sleep user goes through the plain invite-history request, whose handler is
		// registered just before sending, and other friends through the canvas request, handled
		// since Awake. Both start the ten-second timeout, which the responses cancel.
		if (isSuccess && _inviteFriend != null)
		{
			//sleep_user인 경우 서버에게 보상을 받아온다.
			if (_inviteFriend.isSleepUser())
			{
				NetworkDispatcher.AddMessageHandler(typeof(WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY), OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY);
				WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY req = new WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY();
				req.unRequestTime = Timer.GetCurTime();
				req.unKakaoUsn = _inviteFriend._unUSN;
				ActionManager.instance.SendAccumulatedAction(req);
			} else
			{
				WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY_CANVAS req = new WOOPAROOMT_REQ_ADD_INVITE_GAME_HISTORY_CANVAS();
				req.unRequestTime = Timer.GetCurTime();
				req.unInviteUsn = _inviteFriend._unUSN;
				ActionManager.instance.SendAccumulatedAction(req);
			}

			Invoke("WaitRewardTimeout", 10f);
		} else
		{
			HideWaitRewardImages();

			PopupWindow popup = new PopupWindow();
			popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
			popup._text = PatchBehaviour._worker.StringForKey("SendRequestMsgFailed");
			CommonPopup.instance.Show(popup);
		}
	}

	private void OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY res = msg as WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY;
		// The timeout is cancelled and the waiting images hidden before any check, so they clear
		// even on error or after a timeout.
		CancelInvoke("WaitRewardTimeout");
		HideWaitRewardImages();
		if (_inviteFriend == null)
		{
			return;
		}
		if ( res.unError != 0 )
		{			
			Global.ShowNetworkErrorPopup( res.unError ) ;
			return ;
		}

		UIKakaoRecommend.ShowRewardPopup(res.reward);
	}

	private void OnWOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS(XDR.IMessage msg)
	{
		WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS res = msg as WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS;
		// Same flow as the sleep-user handler, for the canvas invite response.
		CancelInvoke("WaitRewardTimeout");
		HideWaitRewardImages();
		if (_inviteFriend == null)
		{
			return;
		}
		if ( res.unError != 0 )
		{
			Global.ShowNetworkErrorPopup( res.unError ) ;
			return ;
		}
		UIKakaoRecommend.ShowRewardPopup(res.reward);
	}

	public void OnCellButtonClick(PatchUI.EventArgs inputArg)
	{
		EffectSpeaker.instance.PlayButton();
		PatchUI.ControlArgs arg = inputArg as PatchUI.ControlArgs ;
		// Pager number buttons read their page from the "<name>_Text" piece; text that isn't an
		// integer leaves the page unchanged.
		if (arg.name.StartsWith("BtnPageNumber"))
		{
			PatchBlock.Text pageNoFrame = arg.FindPiece<PatchBlock.Text>(arg.name + "_Text") ;
			int state = 0;
			if (int.TryParse(pageNoFrame.text, out state))
			{
				paging._currentPageNo = state;
				RefreshCurrentPage();
			}
			return;
		}

		switch(arg.name)
		{
		case "BtnInviteFriend":
			// Invite, accept and deny act only on proposal slots, which use the row directly as
			// the list index.
			int rowIndex = arg.cell._row;
			if (rowIndex >= GetProposalCount() || rowIndex < 0)
			{
				return;
			}
			FriendListInfo proposalInfo = _receivedGameMateProposals[rowIndex];
			UIKakaoRecommend.ShowInviteFriendWindow(proposalInfo, rowIndex, OnClickInviteFriend, ref _selectedIndex);
			break;
		case "BtnVisitFriend":
			// Friend-row buttons add the page offset before looking up the friend.
			FriendListInfo visitFriendInfo = GetOrderedFriendInfo(arg.cell._row + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			if (visitFriendInfo == null) {
				return;
			}
			MyFriendList.VisitFriend(visitFriendInfo._unUSN) ;
			break ;

		case "BtnFriendRequestAccept":
			int index = arg.cell._row;
			if (index >= GetProposalCount() || index < 0)
			{
				return;
			}

			FriendListInfo proposalFriendInfo = _receivedGameMateProposals[index];
			AcceptGameMateProposal(proposalFriendInfo);
			break ;
		
		case "BtnFriendRequestDeny":
			int denyIndex = arg.cell._row;
			if (denyIndex >= GetProposalCount() || denyIndex < 0)
			{
				return;
			}

			FriendListInfo denyFriendInfo = _receivedGameMateProposals[denyIndex];
			WOOPAROOMT_REQ_REJECT_GAMEMATE req = new WOOPAROOMT_REQ_REJECT_GAMEMATE();
			req.unFriendUSN = denyFriendInfo._unUSN;
			ActionManager.instance.SendAccumulatedAction(req);
			RemoveGameMateProposal(req.unFriendUSN);
			SetFriendListPage(paging._currentPageNo);
			break ;
		
		case "BtnBestFriend":
			FriendListInfo cellFriendInfo = GetOrderedFriendInfo(arg.cell._row + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			if (cellFriendInfo == null)
			{
				break ;
			}

			// When this friend also has a received proposal, pressing propose accepts it instead
			// of sending a new one.
			int proposeIndex = _receivedGameMateProposals.FindIndex(friendInfo => friendInfo._unUSN == cellFriendInfo._unUSN);
			if (proposeIndex != -1)
			{
				AcceptGameMateProposal(cellFriendInfo);
			}else
			{
				// Only when SendAddFriend returns true is the row flagged as pending and redrawn
				// with the cancel button.
				if (MyFriendList.SendAddFriend(cellFriendInfo._unUSN, cellFriendInfo.strNick, 2) )
				{
					cellFriendInfo._waitingBestFriendResponse = true;
					_tableView.Invalidate(arg.cell._row, 0);
				}
			}
			break ;
		
		case "BtnBestFriendRequestCancel":
			FriendListInfo proposeCancelInfo = GetOrderedFriendInfo(arg.cell._row + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			if (proposeCancelInfo == null)
			{
				break ;
			}
			// A cancel request is sent only while a proposal is pending, but the flag is cleared
			// either way.
			if (proposeCancelInfo._waitingBestFriendResponse)
			{
				WOOPAROOMT_REQ_CANCEL_GAMEMATE req1 = new WOOPAROOMT_REQ_CANCEL_GAMEMATE();
				req1.unRequestTime = Timer.GetCurTime();
				req1.unFriendUSN = proposeCancelInfo._unUSN;
				ActionManager.instance.SendAccumulatedAction(req1);
			}
			proposeCancelInfo._waitingBestFriendResponse = false;
				
			_tableView.Invalidate(arg.cell._row, 0);

			break ;
		
		case "BtnGiveJewel":
			FriendListInfo jewelFriendInfo = GetOrderedFriendInfo(arg.cell._row + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			if (jewelFriendInfo == null)
			{
				break ;
			}
			// Closes the social screen before opening the shop's gem gift for this friend.
			UISocial.instance.Close();
			Shop.ShowCashShopForGemGift( jewelFriendInfo._unUSN, jewelFriendInfo.strNick);
			break ;

		case "BtnDeleteFriend":
			_deleteFriendInfo = GetOrderedFriendInfo(arg.cell._row + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			// Mentee mode always asks for confirmation. In social mode a pending proposal, or a
			// non-game-mate with _isKakaoFriend, gets a warning only, and the rest get a
			// confirmation worded for a game mate or a friend.
			if (_sortType == SORT_ONLYMENTEE) 
			{
				PopupWindow popup = new PopupWindow();
				popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
				popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
				string msgText = PatchBehaviour._worker.StringForKey("DeleteMentee");
				popup._text = string.Format(msgText, Global.FilterTag(_deleteFriendInfo.strNick));
				popup._onClickAction = OnClickDeleteFriend ;

				CommonPopup.instance.Show(popup);
			} else
			{	
				if ( _deleteFriendInfo._waitingBestFriendResponse )
				{
					PopupWindow popup = new PopupWindow();
					popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
					popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
					popup._text = "CannotDeleteFriendForWaitingGameMateResponse";

					CommonPopup.instance.Show(popup);
				} else if (_deleteFriendInfo._isKakaoFriend && !_deleteFriendInfo._isGameMate)
				{
					PopupWindow popup = new PopupWindow();
					popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
					popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
					popup._text = "CannotDeleteKakaoFriend";

					CommonPopup.instance.Show(popup);
				} else
				{
					PopupWindow popup = new PopupWindow();
					popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
					popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
					string msgText;
					if (_deleteFriendInfo._isGameMate)
					{
						msgText = PatchBehaviour._worker.StringForKey("DeleteGameMate");
					}else
					{
						msgText = PatchBehaviour._worker.StringForKey("DeleteFriend");
					}
					popup._text = string.Format(msgText, Global.FilterTag(_deleteFriendInfo.strNick));
					popup._onClickAction = OnClickDeleteFriend ;

					CommonPopup.instance.Show(popup);
				}
			}
			break ;

		default:
			// Other buttons go to the pager, which returns true when the page changed.
			if (paging.OnClickButton(arg))
			{
				RefreshCurrentPage();
			}
			break ;
		}
	}

	void OnClickDeleteFriend(CommonPopup.CLICK_BUTTON clickedBtn)
	{
		// Runs only on YES with a stored friend. Mentee mode sends a MENTEE removal, clears
		// _isMentee and drops the entry from its list. Social mode sends the removal, then either
		// demotes a game mate into _friendList by social point with its flags cleared, or removes
		// a friend from its list and from _newFriends.
		if (clickedBtn == CommonPopup.CLICK_BUTTON.YES && _deleteFriendInfo != null)
		{
			if (_sortType == SORT_ONLYMENTEE)
			{
				WOOPAROOMT_REQ_REMOVE_FRIEND req1 = new WOOPAROOMT_REQ_REMOVE_FRIEND();
				req1.unFriendType = (byte)REMOVE_FRIEND_TYPE.MENTEE;
				req1.unFriendUSN = _deleteFriendInfo._unUSN;
				ActionManager.instance.SendAccumulatedAction(req1);

				bool isRemoved = false;
				_deleteFriendInfo._isMentee = false;
				if (_deleteFriendInfo._isGameMate)
				{
					isRemoved = _friendListGameMate.Remove(_deleteFriendInfo);
				} else
				{
					isRemoved = _friendList.Remove(_deleteFriendInfo);
				}
				if (!isRemoved)
				{
					_newFriendList.Remove(_deleteFriendInfo);
				}

				int totalFriendCount = _friendList.Count + _friendListGameMate.Count + _newFriendList.Count;
				RefreshNewAppearFriendInfo(totalFriendCount);

			}
			else
			{
				//friendList 에서 삭제처리 , 삭제 가능한건, 차단, GameMate, 일반 friend 3가지 case ,
				MyFriendList.SendRemoveFriend(_deleteFriendInfo);
				if (_deleteFriendInfo._isGameMate)
				{
					_deleteFriendInfo._isMentee = false;
					_deleteFriendInfo._isMentor = false;
					_deleteFriendInfo._isGameMate = false;
					_deleteFriendInfo._waitingBestFriendResponse = false;
					bool isRemoved = _friendListGameMate.Remove(_deleteFriendInfo);
					if (isRemoved)
					{
						int index = GetInsertIndexBySocialPoint(_friendList, _deleteFriendInfo._socialPoint);
						_friendList.Insert(index, _deleteFriendInfo);
					}
				}else
				{
					bool isRemoved = _friendList.Remove(_deleteFriendInfo);
					if (!isRemoved)
					{
						_newFriendList.Remove(_deleteFriendInfo);
					}

					if (_newFriends.ContainsKey(_deleteFriendInfo._unUSN))
					{
						_newFriends.Remove(_deleteFriendInfo._unUSN);
						SaveNewFriendToFile();
					}
				}
				
				// Social mode counts MyFriendList._friendList, while mentee mode counts the local
				// lists, since the mentee view holds only a subset.
				RefreshNewAppearFriendInfo(MyFriendList._friendList.Count);

				// When the removed friend owns the land being visited, ObjectMenu is told.
				if (GameData.data.IsFriendVisit() && _deleteFriendInfo._unUSN == GameData.data._landHostInfo._memberNo)
				{
					ObjectMenu.instance.RemoveFriendInFriendVisit();
				}
			}
			_deleteFriendInfo = null;
		}
	}

	private void RefreshNewAppearFriendInfo(int totalFriendCount)
	{
		// Steps back a page when removal left the current one empty: with a page size of 10, on
		// page 3 with 20 friends left, 20 ≤ 20 moves to page 2. It then redraws and re-requests
		// social info for the page's last row, which may be a friend that just moved onto it.
		if (totalFriendCount <= (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT)
		{
			paging._currentPageNo = Mathf.Max(1, paging._currentPageNo - 1);
		}
		SetFriendListPage(paging._currentPageNo);

		if (totalFriendCount > 0)
		{
			int viewCount = GetPageViewCount(paging._currentPageNo);
			int index = Mathf.Max(0, viewCount - 1);
			FriendListInfo friendInfo = GetOrderedFriendInfo(index + (paging._currentPageNo - 1) * paging.ONE_PAGE_COUNT);
			RequestSocialInfo(friendInfo._unUSN);
			_waitingImage.ShowWaitingImage();
		}
	}

	public void OnClickFreeSocialBlock( PatchUI.EventArgs inputArg )
	{
		PatchUI.ControlArgs arg = inputArg as PatchUI.ControlArgs ;

		// The edit buttons switch _friendState; search opens UIFriendSearch with a callback that
		// resets to the social tab, page 1 and scroll 0, then reloads.
		switch (arg.name)
		{
		case "BtnFriendEdit":
			_friendState = State.Editing;
			RefreshEditButton();
			break;

		case "BtnFriendEditCancel":
			_friendState = State.None;
			RefreshEditButton();
			break;

		case "BtnFriendSearch":
			UIFriendSearch.instance.Show( delegate() {
				_sortType = SORT_SOCIAL ;
				paging._currentPageNo = 1 ;
				_currentScrollPos = 0.0f;
				Show() ;
			}) ;
			break;
		}
	}

	private void RefreshEditButton()
	{
		// Exactly one of edit and edit-cancel is visible; the whole table is invalidated so each
		// row switches between social buttons and the delete button.
		PatchBlock.Control imageInFriendEdit = _freegemBlocks.FindPiece<PatchBlock.Control>("BtnFriendEdit");
		imageInFriendEdit._frame._hidden = (_friendState == State.Editing);
		_freegemBlocks.InvalidateControl(imageInFriendEdit);
		_freegemBlocks.InvalidateFrame(imageInFriendEdit._frame);
		
		PatchBlock.Control imageInFriendEditCancel = _freegemBlocks.FindPiece<PatchBlock.Control>("BtnFriendEditCancel");
		imageInFriendEditCancel._frame._hidden = (_friendState == State.None);
		_freegemBlocks.InvalidateControl(imageInFriendEditCancel);
		_freegemBlocks.InvalidateFrame(imageInFriendEditCancel._frame);
		
		_tableView.Invalidate() ;
	}
	#endregion

	public bool isCloseInCloseAllPopup()
	{
		// Returns false while the invite-reward wait is showing.
		return (!_waitReward.IsShow());
	}

	/// <summary>
	/// None shows social buttons on friend rows; Editing replaces them with the delete button.
	/// </summary>
	enum State
	{
		None,
		Editing,
	}
}
