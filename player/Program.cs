// The engine's part of a start on a device, and no more: it builds the GameEntry scene, steps
// frames until the scene after sign-in is loaded, and prints each scene change and each popup.
using System;
using UnityEngine;

static class Program
{
	const int MAX_FRAMES = 600;

	static int Main()
	{
		string user = Environment.GetEnvironmentVariable("CARAMEL_USER");
		if (!string.IsNullOrEmpty(user))
		{
			CaramelSettings.userNumber = ulong.Parse(user);
		}
		string network = Environment.GetEnvironmentVariable("CARAMEL_NETWORK");
		if (!string.IsNullOrEmpty(network))
		{
			CaramelSettings.network = (Caramel.SNS)Enum.Parse(typeof(Caramel.SNS), network);
		}

		GameObject system = EngineHost.CreatePrefab("System");
		system.AddComponent<CaramelController>();
		system.AddComponent<NetworkConnector>();
		system.AddComponent<LobbyController>();
		system.AddComponent<CommonPopup>();
		system.AddComponent<LoggerPrinter>();
		system.AddComponent<UISimpleNoti>();

		EngineHost.scenes["GameEntry"] = () =>
		{
			// Inactive until its fields are set, as a scene's objects wake with their data.
			GameObject launcher = new GameObject("Launcher");
			launcher.SetActive(false);
			launcher.AddComponent<Launcher>()._system = system;
			launcher.SetActive(true);
			new GameObject("Login").AddComponent<Login>();
			new GameObject("GameEntry").AddComponent<GameEntry>();
		};

		string level = null;
		PopupWindow popup = null;
		Application.LoadLevel("GameEntry");
		for (int frame = 0; frame < MAX_FRAMES; frame++)
		{
			if (Application.loadedLevelName != level)
			{
				level = Application.loadedLevelName;
				Console.WriteLine("Scene: " + level);
				if (level == Global._nextSceneNameAfterLogin)
				{
					Console.WriteLine("Signed in as " + Caramel.instance.user._number);
					return 0;
				}
			}
			if (CommonPopup.instance != null && CommonPopup.instance._popup != popup)
			{
				popup = CommonPopup.instance._popup;
				if (popup != null)
				{
					Console.WriteLine("Popup: " + popup._text);
				}
			}
			EngineHost.Step();
		}
		Console.WriteLine("Still in " + level + " after " + MAX_FRAMES + " frames");
		return 1;
	}
}
