using UnityEngine;
using System;

/// <summary>
/// Sign-in controller for the scene: routes login success, maintenance, version mismatch,
/// cancellation and version-warning events to popups or scene loads.
/// </summary>
public class Login : CaramelBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no Login object is alive.
	/// </summary>
	public static Login instance = null;
    private CaramelController _caramelController;    

    private OnCompleteLogin _onCompleteLogin;
    public OnCompleteLogin onCompleteLogin
    {
        set { _onCompleteLogin = value;  }
    }

    /// <summary>
    /// Raised only when login succeeds while the "GameEntry" scene is loaded; other scenes go
    /// through the lobby branch instead.
    /// </summary>
    public delegate void OnCompleteLogin(); // 현 상태에서는 GameEntry Scene 전용이라 이벤트를 각각 따로 매핑하여 로그인 완료 시 씬넘김

    private string _appUpdateUrl = string.Empty;
	
    void Awake()
    {
		instance = this;
        _appUpdateUrl = string.Empty; // url 초기화
    }
	
    void Start()
    {
        // Paired with the RemoveHandler in OnDestroy; both build a new delegate for the same
        // method, so removal matches by target and method.
        Login.AddHandler<string>(ref Caramel.instance.OnLogin, new Caramel.Handler<string>(OnLogin)); //CaramelBehaviour Hook을 이용한 로그인 이벤트 추가
		InitErrorHandler();        
	    _caramelController = Caramel.instance.controller; // 캐럴라이브러리의 컨트롤러 복사
             
        // Must run before handlers are registered on NetworkDispatcher below.
        NetworkDispatcher.instance.Init(); // 미배포상태의 심사요청시 정보UPDATE
				
        QuestArrow.Init();

        // Registered with false, and the handler removes itself after the first notice, so the
        // review and CGP flags are read once per Login lifetime.
        NetworkDispatcher.AddMessageHandler(typeof(XDR.game.WOOPAROOMT_NOTI_COMMAND), OnWOOPAROOMT_NOTI_COMMAND, false);
    }

    void OnWOOPAROOMT_NOTI_COMMAND(XDR.IMessage message)
    {
        XDR.game.WOOPAROOMT_NOTI_COMMAND command = (XDR.game.WOOPAROOMT_NOTI_COMMAND)message;

        if (command.commands.ContainsKey("err"))
        {
            // Review mode is on exactly when "err" is the string "false"; any other value,
            // including "true", turns it off.
            Global.IS_IN_REVIEW = command.commands["err"] == "false";
        }

        if (command.commands.ContainsKey("cgp"))
        {
            // Only the exact lowercase string "true" enables it.
            GameInfo._enableCGP = command.commands["cgp"] == "true" ? true : false;
        }

        // Removal goes by numeric id here rather than by type; the id has to stay in step with the
        // type registered in Start.
        NetworkDispatcher.RemoveMessageHandler(193097354, OnWOOPAROOMT_NOTI_COMMAND);
    }

    void OnDestroy()
    {
        Login.RemoveHandler<string>(ref Caramel.instance.OnLogin, new Caramel.Handler<string>(OnLogin)); //CaramelBehaviour Hook을 이용한 로그인 이벤트 제거
    	RemoveErrorHandler();
        NetworkDispatcher.RemoveMessageHandler(193097354, OnWOOPAROOMT_NOTI_COMMAND);
        _caramelController = null;  
		instance = null;
    }

    public void RequestLogin()
    {
        // Stale flavors are cleared before launching so a repeat login starts without the previous
        // "Logging.In" or "Loading.Nomad" state.
        Caramel.instance.RemoveFlavor("Logging.In");
        Caramel.instance.RemoveFlavor("Loading.Nomad");

        _caramelController.LaunchLogin();        //커스텀 UI 대신 라이브리어리 UI를 띄우고싶을때 이 메써드 호출
    }

    void OnTryLogin(CommonPopup.CLICK_BUTTON clickBtn)
    {
		// Whichever button is pressed, the failure popup reloads the entry scene.
		Application.LoadLevelAsync("GameEntry");
    }

    void OnLogin(string ticket) //로그인 성공 콜백 이벤트
    {
		// Guest flag is cleared because a ticket only arrives from a real login.
		Global._isLogin = true;
        LobbyController.instance._isServicePause = false;
        Global._isGuestLogin = false;
        Global.RequestKakaoFriendList();   // 카카오 친구 리스트 요청

        //GameEntry치고 들어왔을때
        if (Application.loadedLevelName == "GameEntry")
        {
            //GameEntry부터 치고 들어왔으면 OnCompleteLogin 처리
            
            if (_onCompleteLogin != null)
                _onCompleteLogin();
        }
        //로비에서 복귀시
        else
        {
            // The lobby list may be absent in other scenes; Find returns null and the list refresh
            // is skipped.
            GameObject LobbyController = GameObject.Find("LobbyListController");

            //게임엔트리에서와 로비에서 갈렸을때 처리를 해줘야함
            if (LobbyController)
                LobbyController.GetComponent<LobbyListController>().RequestLobbyList();      // 방 목록 재 요청
        }
    }

    /// <summary>
    /// Two handlers are registered for ClientVersionMismatch; both run, and OnUpdateGame is empty,
    /// so only OnUpdateApp shows anything. Every entry here must be mirrored in RemoveErrorHandler.
    /// </summary>
    void InitErrorHandler()
    {
        //클라 버전 불일치
        ErrorDispatcher.AddCaramelErrorHandler(Caramel.Error.ClientVersionMismatch, OnUpdateGame);//업데이트팝업으로 띄움 이거 서비스에서 안들어옴
        //점검중
        ErrorDispatcher.AddCaramelErrorHandler(Caramel.Error.NowInMaintenance, OnServiceInspection);//점검팝업    
        //로그인 실패
        ErrorDispatcher.AddCaramelErrorHandler(Caramel.Error.PlatformNotAvailable, OnFailedLogin);//로그인 실패 팝업               

        //GameEntry에서의 앱 버전 검증
        ErrorDispatcher.AddCaramelErrorHandler(Caramel.Error.ClientVersionMismatch, OnUpdateApp); //지원하지않는 clientversion

        // 로그인 취소
        ErrorDispatcher.AddCaramelErrorHandler(Caramel.Error.LoginCancelled, OnLoginCancelled);

        // 버전 경고 플래그
        Login.FlavorHandler(ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>(OnWarningAppVersion), "Warning.Version");

    }

    /// <summary>
    /// Must remove exactly what InitErrorHandler added, or handlers bound to a destroyed Login stay
    /// on the dispatcher.
    /// </summary>
    void RemoveErrorHandler()
    {
        //클라 버전 불일치
        ErrorDispatcher.RemoveCaramelErrorHandler(Caramel.Error.ClientVersionMismatch, OnUpdateGame);//업데이트팝업으로 띄움 이거 서비스에서 안들어옴
        //점검중
        ErrorDispatcher.RemoveCaramelErrorHandler(Caramel.Error.NowInMaintenance, OnServiceInspection);//점검팝업    
        //로그인 실패
        ErrorDispatcher.RemoveCaramelErrorHandler(Caramel.Error.PlatformNotAvailable, OnFailedLogin);//로그인 실패 팝업               
        //GameEntry에서의 앱 버전 검증
        ErrorDispatcher.RemoveCaramelErrorHandler(Caramel.Error.ClientVersionMismatch, OnUpdateApp); //지원하지않는 clientversion
       
        //로그인 취소
        ErrorDispatcher.RemoveCaramelErrorHandler(Caramel.Error.LoginCancelled, OnLoginCancelled);

        // 버전 경고 플래그
        Login.RemoveHandler<Flavor>(ref Caramel.instance.OnFlavor, new Caramel.Handler<Flavor>(OnWarningAppVersion));

    }

    void OnFailedLogin()    // 로그인 실패
    {
        ShowFailtoLoginPopup();
    }

    void ShowFailtoLoginPopup()
    {
        PopupWindow popup = new PopupWindow();
        popup._text = PatchBehaviour._worker.StringForKey("FailtoLogin");
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        popup._onClickAction = OnTryLogin;
        CommonPopup.instance.Show(popup);
    }
    void OnUpdateGame()
    {
       
    }
    void OnServiceInspection()//점검
    {
        PopupWindow popup = new PopupWindow();

        string noti = PatchBehaviour._worker.StringForKey("ServicePause");  // 이 메시지 자체도 점검때문에 서버에서 받아오지 못할 가능성이 높긴 함.

        popup._text = noti; //점검팝업
        popup._onClickAction = OnServicePause;
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.WARNING;
        CommonPopup.instance.Show(popup);
    }
    /// <summary>
    /// The maintenance URL is read from errorDescription at click time, so it is whatever the last
    /// error set.
    /// </summary>
    void OnServicePause(CommonPopup.CLICK_BUTTON clickBtn)
    {
        LobbyController.instance._isServicePause = true;
		string url = Caramel.instance.errorDescription;
		Application.OpenURL(url);
	}
    void OnUpdateApp()        //게엔에서 URL 처리
    {
        //FetchMessage >> GameEntry 와 로그인성공 전 UI에서 띄워줌
        _appUpdateUrl = Caramel.instance.errorDescription; // 캐럴 라이브러리의 errorDescription에 있는 url을 랜드의 변수 url에 대입

        PopupWindow popup = new PopupWindow();
        string noti = PatchBehaviour._worker.StringForKey("UpdateApp");     // 해당 수정버전 관련 메시지(Flavor)를 받지 못하면, 아래 임의의 메시지가 등장합니다.

        popup._text = noti;
        popup._onClickAction = OnOkUpdateApp;
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
        CommonPopup.instance.Show(popup);
    }

    void OnOkUpdateApp(CommonPopup.CLICK_BUTTON clickBtn)    //게임 UI에서 선택함 웹페이지로 보냄
    {
        // Cleared right after opening so a later popup cannot reuse an old URL.
        Application.OpenURL(_appUpdateUrl);
        _appUpdateUrl = string.Empty; // 재방문을 대비해서 URL 초기화
    }

    void OnWarningAppVersion(Flavor flavor)
    {
        // A flavor already gone is ignored, so one warning shows one popup.
        if (!flavor.gone)
        {
            //캐럴 라이브러리는 Flavor 이벤트 델리게이트를 받아서 이벤트 처리 후 Flavore.UnsetFlavor()를 호출해
            //한번 사용한 이벤트 Flavor는 바로 제거해줌
            _appUpdateUrl = (string)flavor["URL"]; // 로그인 상황에 대비해서 별도로 URL 정보 확보
            // URL is copied before the flavor is removed, since it cannot be read afterwards.
            Caramel.instance.RemoveFlavor(flavor);

            PopupWindow popup = new PopupWindow();
            string warningMessage = PatchBehaviour._worker.StringForKey("WarningAppVersion");     // 해당 수정버전 관련 메시지(Flavor)를 받지 못하면, 아래 임의의 메시지가 등장합니다.

            popup._text = warningMessage;
            popup._onClickAction = OnOkWarningAppVersion;
            popup._buttonType = CommonPopup.BUTTON_TYPE.TWO;
            popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
            CommonPopup.instance.Show(popup);
        }
        return;
    }

    void OnOkWarningAppVersion(CommonPopup.CLICK_BUTTON clickBtn)
    {
        // Cancel drops the URL without opening it; every other button opens it.
        if( clickBtn == CommonPopup.CLICK_BUTTON.CANCEL)
        {
            _appUpdateUrl = string.Empty; // 재방문을 대비해서 URL 초기화
            return;
        }
            

        Application.OpenURL(_appUpdateUrl);
        _appUpdateUrl = string.Empty; // 재방문을 대비해서 URL 초기화
    }

    void OnLoginCancelled()
    {
        PopupWindow popup = new PopupWindow();
        // The text depends on the scene, but OK always returns to "GameEntry".
        if (Application.loadedLevelName == "GameEntry")
            popup._text = PatchBehaviour._worker.StringForKey("LoginCancel");
        else
            popup._text = PatchBehaviour._worker.StringForKey("LoginCancel2"); 
        popup._onClickAction = OnOkLoginCancel;
        popup._buttonType = CommonPopup.BUTTON_TYPE.ONE;
        popup._popupType = CommonPopup.POPUP_TYPE.NORMAL;
        CommonPopup.instance.Show(popup);
    }

    void OnOkLoginCancel(CommonPopup.CLICK_BUTTON clickBtn)
    {
        Application.LoadLevelAsync("GameEntry");
    }
}
