using System.IO;
using UnityEngine;

/// <summary>
/// Each test starts from an empty engine, a fresh platform SDK and fresh game data.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		EngineHost.Reset();
		CaramelServer.Reset();
		GameData.data = new GameData();
		MasterData.data = new MasterData();
		ActionManager.instance = new ActionManager();
		QuestManager.instance.ClearData();
		NoticeManager.instance._scrollNotices.Clear();
		PopupManager.Clear();
		Global._customData.Clear();
		Timer._serverTimeOffset = 0;
		NetworkDispatcher.RemoveAllMessageHandler();
		NetworkDispatcher.instance.Init();
		Global._isLogin = false;
		Global.IS_IN_REVIEW = false;
		GameInfo._enableCGP = false;
		CaramelSettings.network = Caramel.SNS.Facebook;
		CaramelSettings.friends.Clear();
		FB.invitableFriends.Clear();
		PhotoManager.instance = new PhotoManager();
		PhotoHost.requests.Clear();
		MyFriendList._friendList.Clear();
		MyFriendList._kakaoFriendList = null;
		MyFriendList._limitFriendCount = 100;
		MyFriendList._waitingBestFriendResponseCount = 0;
		UIKakaoRecommend._friendInviteInfo = null;
		UIFriendList._newFriends.Clear();
		UIFriendList.paging = new ListPaging();
		UIFriendList._currentScrollPos = 0f;
		UIBlind._covered.Clear();
		FB.appRequests.Clear();
		FBManager._invitableFriendList.Clear();
		Screen.width = 1280;
		Screen.height = 720;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-client-tests", "persistent");
		PlayerPrefs.DeleteAll();
		CaramelSettings.cacheFolder = Path.Combine(Path.GetTempPath(), "game-client-tests", GetType().Name);
		if (Directory.Exists(CaramelSettings.cacheFolder))
		{
			Directory.Delete(CaramelSettings.cacheFolder, true);
		}
	}

	protected static T Make<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// An object whose component wakes after its fields are set, as a scene's objects do.
	/// </summary>
	protected static T Make<T>(string name, System.Action<T> setup) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = go.AddComponent<T>();
		setup(component);
		go.SetActive(true);
		return component;
	}

	/// <summary>
	/// The System object's persistent managers, as the game's System prefab holds them.
	/// </summary>
	protected static GameObject SystemPrefab()
	{
		GameObject system = EngineHost.CreatePrefab("System");
		system.AddComponent<CaramelController>();
		system.AddComponent<NetworkConnector>();
		system.AddComponent<LobbyController>();
		system.AddComponent<CommonPopup>();
		system.AddComponent<GameInfo>();
		system.AddComponent<UISimpleNoti>();
		return system;
	}

	protected static void MakeManagers()
	{
		GameObject system = (GameObject)Object.Instantiate(SystemPrefab());
		system.name = "System";
		Object.DontDestroyOnLoad(system);
	}

	/// <summary>
	/// The messages of one kind that the game has sent to the server, in order.
	/// </summary>
	protected static System.Collections.Generic.List<T> Sent<T>() where T : XDR.IMessage, new()
	{
		System.Collections.Generic.List<T> sent = new System.Collections.Generic.List<T>();
		foreach (byte[] packet in CaramelServer.received)
		{
			T message = new T();
			if (System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(packet, 0)) == message.GetID())
			{
				message.Load(new BinaryReader(new MemoryStream(packet)));
				sent.Add(message);
			}
		}
		return sent;
	}

	/// <summary>
	/// A table view with its template blocks, each with the click handler, as a scene holds it.
	/// </summary>
	protected static PatchTableView Table(Transform parent, PatchUI.Handler onCell, PatchUI.Handler onClick, params string[] templates)
	{
		GameObject table = new GameObject("Table");
		table.transform.parent = parent;
		table.AddComponent<PatchTableView>();
		table.AddComponent<PatchUI>()._handlers[2] = onCell;
		foreach (string name in templates)
		{
			GameObject template = new GameObject(name);
			template.transform.parent = table.transform;
			template.AddComponent<PatchBlock>();
			template.AddComponent<PatchUI>()._handlers[0] = onClick;
		}
		return table.GetComponent<PatchTableView>();
	}

	protected static PatchUI TemplateUI(PatchTableView table, string template)
	{
		return table.transform.FindChild(template).GetComponent<PatchUI>();
	}

	/// <summary>
	/// Sends a message to the game as the game server would.
	/// </summary>
	protected static void Deliver(XDR.IMessage message)
	{
		MemoryStream packet = new MemoryStream();
		message.Save(new BinaryWriter(packet));
		CaramelServer.Deliver(packet.ToArray());
	}

	protected static string PopupText
	{
		get { return CommonPopup.instance._popup == null ? null : CommonPopup.instance._popup._text; }
	}

	protected static void ClickPopup(CommonPopup.CLICK_BUTTON button)
	{
		CommonPopup.instance.OnClick(button);
	}

	protected static string Text(string key)
	{
		return PatchWorker.singleton.StringForKey(key);
	}

	/// <summary>
	/// Writes a file into the patch cache, where the game finds its downloaded assets.
	/// </summary>
	protected static string Cache(string assetPath, byte[] content)
	{
		string path = Path.Combine(CaramelSettings.cacheFolder, assetPath);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, content);
		return path;
	}

	/// <summary>
	/// The start of a PNG file of the given size.
	/// </summary>
	protected static byte[] Png(int width, int height)
	{
		byte[] png = new byte[33];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
		png[18] = (byte)(width >> 8);
		png[19] = (byte)width;
		png[22] = (byte)(height >> 8);
		png[23] = (byte)height;
		return png;
	}
}
