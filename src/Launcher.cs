/*
 * Resets handlers, popups, quest data and the tutorial flag whenever this scene loads, creates one
 * persistent "System" object if none exists, then in Start reinitializes back-button handling,
 * stops network restore and resets lobby state.
 */
using UnityEngine;

public class Launcher : MonoBehaviour
{
	public GameObject _system;

	void Awake()
	{
		NetworkDispatcher.RemoveAllMessageHandler();
		AndroidBackButtonManager.instance.RemoveAllHandler  ();

		GameObject sys = GameObject.Find ("System");

		// The Find check lets the "System" object survive reloads without duplicates, and
		// registers the configure handler only when that object is first created.
		if (sys == null)
		{
			CaramelBehaviour.AddHandler(ref Caramel.instance.OnConfigure, ConfigureCaramel);

			sys = Instantiate(_system) as GameObject;
			sys.name = "System";
			DontDestroyOnLoad(sys);
		}
		
		PopupManager.Clear();
		QuestManager.instance.ClearData();
		TutorialGlobal._isStarted			= false;
	}
	
	void ConfigureCaramel(CaramelController oldController)
	{
		CaramelController.Report.Button			= PatchWorker.singleton.StringForKey("CPopup_OneButton_OK");
		CaramelController.Report.Message_IO		= PatchWorker.singleton.StringForKey("Report_IOException");
	}
	
	void OnDestroy()
	{
		_system = null;
	}
	
	void Start () {
		
		if( LobbyController.instance != null ) LobbyController.instance.DestroyWaitingBlind ();
		
		AndroidBackButtonManager.instance.Init();
		NetworkConnector.instance.StopTryRestore();
		if( LobbyController.instance != null ) LobbyController.instance.InitGameState();
	}
}
