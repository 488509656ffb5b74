/*
 * Shows one page of another user's friend list in a table view, with add-friend and visit buttons
 * on each row. Show or a page change calls RefreshCurrentPage, which sends a page request, empties
 * the table and shows a waiting image. OnWOOPAROOMT_RES_FRIEND_LIST_PAGE then refills
 * _friendfriendList and sets the row count, and the table calls OnCell to fill each friend row or
 * the trailing paging row. Pressing add-friend marks the row as waiting and disables its button
 * until OnWOOPAROOMT_RES_ADD_FRIEND answers. Photos are downloaded on demand, and the row is
 * redrawn when a download completes.
 */
using UnityEngine;
using System.Collections.Generic;

public class FriendFriendList : MonoBehaviour
{
    /// <summary>
    /// Found in Awake; setting its _rowCount and calling Invalidate makes the table call OnCell for
    /// each row.
    /// </summary>
    PatchTableView _tableView;
    UIWaitingImage _waitingImage;

    /// <summary>
    /// Holds only the current page's rows, and a list index equals a table row index.
    /// </summary>
    List<FriendListInfo> _friendfriendList = new List<FriendListInfo>();    
    /// <summary>
    /// Server's total count across all pages; GetPageViewCount derives the rows of the current page
    /// from it.
    /// </summary>
    uint _totalFriendListCount = 0;

    /// <summary>
    /// Tracks the 1-based current page number and the page size ONE_PAGE_COUNT.
    /// </summary>
    ListPaging paging = new ListPaging();

    /// <summary>
    /// Copied in Start from the template's Picture sprite; OnCell restores these when a friend has
    /// no photo, so the row doesn't keep indices the piece last held.
    /// </summary>
    int _sourcePictureAtlasIndex;   // 캐릭터 원본 스프라이트 아틀라스
    int _sourcePictureTextureIndex; // "               "

    public PatchBlock _cellBlock;
    int _sourcePictureMapIndex;     // 캐릭터 원본 스프라이트 맵

    void Awake()
    {
        _tableView = GetComponentInChildren<PatchTableView>();
        _waitingImage = GetComponent<UIWaitingImage>();

        // Handlers are registered in Awake, before Start calls Show and sends the first page
        // request.
        NetworkDispatcher.AddMessageHandler(typeof(XDR.game.WOOPAROOMT_RES_FRIEND_LIST_PAGE), OnWOOPAROOMT_RES_FRIEND_LIST_PAGE, true);
        NetworkDispatcher.AddMessageHandler(typeof(XDR.game.WOOPAROOMT_RES_ADD_FRIEND), OnWOOPAROOMT_RES_ADD_FRIEND, true);
    }
    void OnEnable()
    {
        paging.PagingFontInit();
    }
    void OnDestroy()
    {
        NetworkDispatcher.RemoveMessageHandler(38078922, OnWOOPAROOMT_RES_FRIEND_LIST_PAGE);
        NetworkDispatcher.RemoveMessageHandler(265847690, OnWOOPAROOMT_RES_ADD_FRIEND);
    }

    void OnWOOPAROOMT_RES_ADD_FRIEND(XDR.IMessage msg)
    {
        var response = msg as XDR.game.WOOPAROOMT_RES_ADD_FRIEND;

        // 여기서는 성공했을 때, 추가했습니다 라는 팝업을 띄움.
        int rowIndex = _friendfriendList.FindIndex(delegate(FriendListInfo friendInfo) {
            // Matching is by USN, so a response for a friend who is no longer on the current page
            // finds -1 and changes nothing.
            return friendInfo._unUSN == response.unFriendUSN;
        });

        // Error popups are left to another handler; this one re-enables the row's add button.
        if (response.unError != 0)
        {
            // 에러팝업은 부모의 핸들러에서 처리
            if (rowIndex != -1)
            {
                // Clearing the flag lets OnCell re-enable the add button on the redraw.
                _friendfriendList[rowIndex]._waitingBestFriendResponse = false;
                _tableView.Invalidate(rowIndex, 0);
            }
            return;
        }

        // On success the waiting flag stays true, so the redraw keeps the button disabled, or
        // hidden if isMyFriend now reports this user.
        if( rowIndex != -1)
        {
            string noti = PatchBehaviour._worker.StringForKey("AddRecommendFriend");

            // The localized template is formatted with the nickname after Global.FilterTag.
            string message = string.Format(noti, Global.FilterTag(_friendfriendList[rowIndex].strNick));

            UISimpleNoti.instance.Show(message);
            _tableView.Invalidate(rowIndex, 0);     // 강제로 버튼을 비활성화 시킵니다.
        }
    }


    void OnWOOPAROOMT_RES_FRIEND_LIST_PAGE(XDR.IMessage msg)
    {
        XDR.game.WOOPAROOMT_RES_FRIEND_LIST_PAGE response =
            msg as XDR.game.WOOPAROOMT_RES_FRIEND_LIST_PAGE;

        // Hidden before the error check, so the spinner also ends when the request fails.
        _waitingImage.HideWaitingImage();

        if (response.unError != 0)      // 에러코드가 있으면, 에러를 띄움
        {
            Global.ShowNetworkErrorPopup(response.unError);
            return;
        }

        _totalFriendListCount = response.unTotalGameFriendCount;
        // The page is replaced, not appended: game mates come first (SetInfo gets true), then
        // other friends (false). For example, 3 mates and 7 friends give mates on rows 0–2 and
        // friends on rows 3–9.
        _friendfriendList.Clear();
    
        foreach (XDR.game.WOOPAROOMT_FRIEND_INFO friendInfo in response.gameMateList)
        {
            FriendListInfo clientInfo = new FriendListInfo();
            clientInfo.SetInfo(friendInfo, true);
            _friendfriendList.Add(clientInfo);
        }
        
        foreach (XDR.game.WOOPAROOMT_FRIEND_INFO friendInfo in response.friendList)
        {
            FriendListInfo clientInfo = new FriendListInfo();
            clientInfo.SetInfo(friendInfo, false);
            _friendfriendList.Add(clientInfo);
        }

        // 서버에서 받은 친구 리스트의 정보를 테이블뷰 >> 셀로 보냄
        SetFriendListPage(paging._currentPageNo);
    }

    // 서버에서 받은 응답 정보를 셀에 전달하는 중간 함수
    void SetFriendListPage(int pageNo)
    {
        //테이블뷰의 테이블 갯수 설정
        int viewCount = GetPageViewCount(pageNo);
        // Example: page size 10, total 23, page 3 gives min(10, 23 - 20) = 3 friend rows, then 1
        // paging row, so 4 rows. With a total of 10 or less, no paging row is added.
        _tableView._rowCount = viewCount;
        
        //전체 갯수가 ONE_PAGE_COUNT 보다 많으면 + 1한 갯수로 보여줌. 
        //paging과 friend list총갯수를 동시에 보여주도록함
        if (_totalFriendListCount > paging.ONE_PAGE_COUNT)
            _tableView._rowCount += 1;
        _tableView.Invalidate();
    }

    void Start()
    {
        UIRecommendFriend.MoveFrameToScreenFit(_tableView);
        Show();

        // The template's default picture is read from _cellBlock's Picture sprite.
        var blockSprite = _cellBlock.FindPiece<PatchBlock.Sprite>( "Picture", _cellBlock._group);
        _sourcePictureAtlasIndex = blockSprite._atlas;
        _sourcePictureTextureIndex = blockSprite._texture;
        _sourcePictureMapIndex = blockSprite._map;

    }

    public void Show()
    {
        // Every Show starts again from page 1.
        paging._currentPageNo = 1; // 시작은 항상 1부터 
        RefreshCurrentPage();
    }

    // 버튼 컨트롤 처리
    public void OnClickButton(PatchUI.EventArgs inputArg)
    {
        PatchUI.ControlArgs controlArgs = inputArg as PatchUI.ControlArgs;

        switch (controlArgs.name)
        {
            case "BtnAddFriend":
                
                // The row index doubles as the list index; the check below ignores the paging row
                // and rows past the list.
                int rowIndex = controlArgs.cell._row;

                if (rowIndex >= _friendfriendList.Count)
                    break;

                // The row is marked as waiting only when SendAddFriend returns true; the
                // add-friend response handler then clears the flag or leaves it set.
                if (MyFriendList.SendAddFriend(_friendfriendList[rowIndex]._unUSN, _friendfriendList[rowIndex].strNick, 1))
                {
                    _friendfriendList[rowIndex]._waitingBestFriendResponse = true;
                    _tableView.Invalidate(rowIndex, 0);     // 강제로 버튼을 비활성화 시킵니다.
                }
                break;

            case "BtnVisitFriend":
     
                int visitRowIndex = controlArgs.cell._row;

                if (visitRowIndex >= _friendfriendList.Count)
                    break;

                MyFriendList.VisitFriend(_friendfriendList[visitRowIndex]._unUSN);
                break;

            default:
                // Other controls go to paging; a true return means the page changed, so the new
                // page is requested.
                if (paging.OnClickButton(controlArgs))
                    RefreshCurrentPage();
                break;
        }
    }

    void RefreshCurrentPage()
    {
        // With the total at 0, GetPageViewCount gives 0 or less until the response arrives, so
        // OnCell shows no friend rows meanwhile.
        _totalFriendListCount = 0;
        XDR.game.WOOPAROOMT_REQ_FRIEND_LIST_PAGE action = new XDR.game.WOOPAROOMT_REQ_FRIEND_LIST_PAGE();
        action.unRequestTime = Timer.GetCurTime();
        action.unUSN = GameData.data._landHostInfo._memberNo;
		// The window is one page starting at the paging start position.
		action.unOffset = paging.GetPagingStartPos();
        action.unCount = (uint)paging.ONE_PAGE_COUNT;
        ActionManager.instance.SendAccumulatedAction(action);

        _waitingImage.ShowWaitingImage();

        // The table is emptied while the request is pending.
        _tableView._rowCount = 0;           // 테이블뷰 초기화
        _tableView.Invalidate();
    }

    void OnPhotoDownloadComplete(PhotoInfo photoInfo)
    {
        int rowIndex = _friendfriendList.FindIndex(delegate(FriendListInfo friendInfo) 
        {
            // The download may finish after a page change; the USN lookup finds the current row or
            // none.
            return friendInfo._unUSN == photoInfo._unUsn;
        });

        if (rowIndex != -1)         // 다운받은 사진을 셀에 매칭
        {
            // The redraw lets OnCell read the new photo info for this row.
            _tableView.Invalidate(rowIndex, 0);
        }
    }

    /// <summary>
    /// This is zero or negative when the total is 0 or the page lies past the end (total 0 gives
    /// min(10, 0) = 0), and then every row counts as a non-friend row.
    /// </summary>
    int GetPageViewCount(int pageNo)
    {
        // 전체갯수에 현재 페이징을 뺏을떄 * 페이지 갯수 
        return Mathf.Min(paging.ONE_PAGE_COUNT, (int)_totalFriendListCount - (pageNo - 1) * paging.ONE_PAGE_COUNT);
    }

    // 셀 컨트롤 처리 (Cell KEYWORD로 CELL을 찾아서 처리 함) -> 부모의 셀PLACEHOLDER (KEYWORD CELL기능 활용해서 처리) 
    // PLACEHOLDER - (OnCell)셀에들어가는 데이터 정의
    // 페이지 셀의 위치 잡아줌
    public void OnCell(PatchUI.EventArgs inputArg)
    {
        // Does nothing while not in play mode.
        if (!Application.isPlaying)
            return;

        PatchUI.CellArgs cellArgs = inputArg as PatchUI.CellArgs;
        int i = cellArgs._cell._row;

        // outter cell we draw background image and paging

        var bgSprite3 = cellArgs.FindPiece<PatchBlock.Sprite3>("BG_Normal");
        var btnVisitFriend = cellArgs.FindPiece<PatchBlock.Control>("BtnVisitFriend");
        var idText = cellArgs.FindPiece<PatchBlock.Text>("IdText");
        var levelText = cellArgs.FindPiece<PatchBlock.Text>("LevelText");
        var leftGroup = cellArgs.FindPiece<PatchBlock.Control>("LeftGroup");
        var btnAddFriend = cellArgs.FindPiece<PatchBlock.Control>("BtnAddFriend");
        var gameMateIcon = cellArgs.FindPiece<PatchBlock.Sprite>("GameMateIcon");

        PatchBlock patchCell;
        PatchBlock patchPaging;


        // Each cell carries two groups, the paging block and the friend block, in no fixed order,
        // so the paging block is found by the name "Paging".
        if (cellArgs._cell._groups[0]._patcher.name == "Paging")
        {
            patchPaging = (PatchBlock)cellArgs._cell._groups[0]._patcher;
            patchCell = (PatchBlock)cellArgs._cell._groups[1]._patcher;
        }
        else
        {
            patchPaging = (PatchBlock)cellArgs._cell._groups[1]._patcher;
            patchCell = (PatchBlock)cellArgs._cell._groups[0]._patcher;
        }

        //페이지의 뷰 갯수
        int viewCount = GetPageViewCount(paging._currentPageNo);
        // Rows below viewCount are friends; the extra row added in SetFriendListPage has index
        // viewCount, which makes it the paging row.
        bool isShowFriendCell = i < viewCount;

        //페이지 초기화
        paging.PagingInit(cellArgs, patchPaging, isShowFriendCell);

        //친구 갯수만큼보여줌
        patchCell.InvalidateFrame(btnVisitFriend._frame);
        patchCell.InvalidateFrame(btnAddFriend._frame);
        patchCell.InvalidateControl(btnVisitFriend);
        patchCell.InvalidateControl(leftGroup);
        patchCell.InvalidateControl(btnAddFriend);

        // Friend controls are hidden on the paging row and shown otherwise; the branch below
        // refines this per friend.
        btnVisitFriend._frame._hidden = !isShowFriendCell;
        leftGroup._frame._hidden = !isShowFriendCell;
        btnAddFriend._frame._hidden = !isShowFriendCell;
      
        if (isShowFriendCell)                                       //맨마지막 column을 제외한 cell 
        {
            // Guards against the server's total promising more rows than the lists delivered.
            if (i >= _friendfriendList.Count)
                return;

            FriendListInfo info = _friendfriendList[i];
            idText._text = info.strNick;
            patchCell.InvalidateText(idText);

            levelText._text = info._userLevel.ToString();
            patchCell.InvalidateText(levelText);

            // 이미 친구라면 안보이도록 처리
            btnAddFriend._frame._hidden = MyFriendList.isMyFriend(info._unUSN) || MyFriendList.isMe(info._unUSN);   //이미 친구라면 몇개를 더추가하세요가 나오지않도록
            // Visiting oneself is hidden; adding is also hidden for users who are already friends.
            btnVisitFriend._frame._hidden = MyFriendList.isMe(info._unUSN);                                         // 나자신이면 visit 안띄우게

            gameMateIcon._frame._hidden = !MyFriendList.isMyGameMate(info._unUSN);

            // 추가버튼 활성화 해제 - 응답이 오기까지
            if (info._waitingBestFriendResponse)
            {
                // Stays disabled between a sent add request and its response.
                btnAddFriend._state = PatchBehaviour.Frame.State.DISABLED;
            }
            else
            {
                btnAddFriend._state = PatchBehaviour.Frame.State.ENABLED;
            }

            if (!PhotoManager.instance.isExistInPhotoList(PhotoManager.PhotoKind.Picture, info._unUSN))
            {
                // OnPhotoDownloadComplete redraws the row later; until then GetPhotoInfo may
                // return null and the template picture is used.
                PhotoManager.instance.TryDownloadPhoto(info._unUSN, OnPhotoDownloadComplete);
            }

            //친구 프로필 아이콘 정보 보여줌
            PhotoInfo photoInfo = PhotoManager.instance.GetPhotoInfo(PhotoManager.PhotoKind.Picture, info._unUSN);
            var blockSprite = cellArgs.FindPiece<PatchBlock.Sprite>("Picture");
            if (photoInfo != null)
            {
                blockSprite._atlas = photoInfo._atlasIndex;
                blockSprite._texture = photoInfo._textureIndex;
                blockSprite._map = 0;
            }
            else
            {
                blockSprite._atlas = _sourcePictureAtlasIndex;
                blockSprite._texture = _sourcePictureTextureIndex;
                blockSprite._map = _sourcePictureMapIndex;
            }
            patchCell.InvalidateSprite(blockSprite);
        }
        else//페이징셀
        {
            // The paging row shows page controls based on the total friend count.
            paging.ShowPagingBlock((int)_totalFriendListCount);
        }

        //칼럼의 넓이에 맞게 셀 설정 (셀 넓이만큼 만들어질때 한번만함)
        if (bgSprite3._width != _tableView._colWidth)
        {
            // This runs only while the background width differs from the column width, so the
            // shifts below happen once per cell. Example: column 400, black image 300 gives
            // extra_width 50; the left group moves 50 left and the add button 50 right, keeping
            // them at the edges of the widened cell.
            bgSprite3._width = _tableView._colWidth;
            patchCell.InvalidateSprite3(bgSprite3);

            var blackBG = cellArgs.FindPiece<PatchBlock.Sprite3>("BtnVisitFriend_BlackImage");
            // This is computed before blackBG._width is overwritten; afterwards the difference
            // would be 0.
            float extra_width = (_tableView._colWidth - blackBG._width) / 2f;

            btnVisitFriend._width = _tableView._colWidth;
            blackBG._width = _tableView._colWidth;
            patchCell.InvalidateSprite3(blackBG);

            leftGroup._frame._position.x -= extra_width;
            patchCell.InvalidateControl(leftGroup);
            btnAddFriend._frame._position.x += extra_width;
            patchCell.InvalidateControl(btnAddFriend);

            // Paging controls are shifted by the same amount as the row controls.
            paging.AdjustPagingControls(extra_width);
        }
    }
}
