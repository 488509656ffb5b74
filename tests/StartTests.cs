/*
 * Boots the game through scenes that EngineHost builds on demand, with Launcher given the shared
 * system prefab, Login always present and GameEntry optional, and then drives sign-in, server
 * notices and server errors. Scene registers the builder and loads it with one step, so a test can
 * call it twice to boot again on top of the same static state. Errors and flavors are raised
 * through CaramelServer, and the tests check the popup text, the opened addresses and the loaded
 * scene after answering the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using XDR.game;
using Xunit;

public class StartTests : GameTest
{
	/// <summary>
	/// Each Scene call hands the current value to Launcher, so a test may replace it before
	/// booting.
	/// </summary>
	GameObject _system = SystemPrefab();

	/// <summary>
	/// Registers a builder for the scene name and loads it, then steps one frame so the new objects
	/// start before the test goes on.
	/// </summary>
	void Scene(string name, bool withGameEntry)
	{
		EngineHost.scenes[name] = () =>
		{
			Make<Launcher>("Launcher", launcher => launcher._system = _system);
			Make<Login>("Login");
			if (withGameEntry)
			{
				Make<GameEntry>("GameEntry");
			}
		};
		Application.LoadLevel(name);
		EngineHost.Step();
	}

	[Fact]
	public void BootMakesTheSystemOnceAndClearsTheLastSession()
	{
		// Leftover session state: a queued popup, an open quest, a started tutorial and a member
		// number, each of which the asserts below show the boot clears.
		PopupManager._waitingPopups.Add(new PopupWindow());
		Master_Quest quest = new Master_Quest();
		quest.completeCondition = "view_roopa_house_stamp";
		QuestManager.instance.OpenQuest(quest);
		TutorialGlobal._isStarted = true;
		GameData.data._playerInfo._memberNo = 5;

		Scene("GameEntry", false);
		CaramelController controller = Caramel.instance.controller;
		Assert.Equal("System", controller.name);
		Assert.Equal(Text("CPopup_OneButton_OK"), CaramelController.Report.Button);
		Assert.Equal(Text("Report_IOException"), CaramelController.Report.Message_IO);
		Assert.Empty(PopupManager._waitingPopups);
		// Checking quests after boot completes nothing, so the open quest was dropped.
		QuestManager.instance.CheckQuestComplete(null);
		Assert.Empty(QuestManager.instance._completedQuests);
		Assert.False(TutorialGlobal._isStarted);
		Assert.Equal(0ul, GameData.data._playerInfo._memberNo);
		Assert.True(AndroidBackButtonManager.instance._isEnabled);

		// A second boot keeps the same controller and registers OnConfigure no second time,
		// leaving one handler.
		Scene("GameEntry", false);
		Assert.Same(controller, Caramel.instance.controller);
		Assert.True(controller != null);
		Assert.Single(Caramel.instance.OnConfigure.GetInvocationList());
	}

	[Fact]
	public void BootWithoutALobbyControllerStillSetsUp()
	{
		// No lobby controller and a system prefab with just these two components still let boot
		// enable the back button manager.
		LobbyController.instance = null;
		AndroidBackButtonManager.instance = new AndroidBackButtonManager();
		_system = EngineHost.CreatePrefab("System");
		_system.AddComponent<CaramelController>();
		_system.AddComponent<NetworkConnector>();
		Scene("GameEntry", false);
		Assert.True(AndroidBackButtonManager.instance._isEnabled);
	}

	[Fact]
	public void SignInFromGameEntryGoesToTheNextScene()
	{
		// Values the sign-in will return: a user number, two friends and one invitable contact.
		CaramelSettings.userNumber = 4242;
		CaramelSettings.friends.AddRange(new ulong[] { 7, 8 });
		FBFriendInfo contact = new FBFriendInfo();
		contact.id = "fb-9";
		FB.invitableFriends.Add(contact);
		MyFriendList._kakaoFriendList = new Dictionary<ulong, FriendListInfo>();

		// The extra step lets sign-in finish and load the scene named by
		// Global._nextSceneNameAfterLogin.
		Scene("GameEntry", true);
		EngineHost.Step();
		Assert.Equal(Global._nextSceneNameAfterLogin, Application.loadedLevelName);
		Assert.True(Global._isLogin);
		Assert.False(Global._isGuestLogin);
		Assert.Equal(4242ul, Caramel.instance.user._number);
		Assert.Equal(new ulong[] { 7, 8 }, Caramel.instance.friends);
		Assert.Equal("fb-9", FBManager._invitableFriendList[0].id);
		// Sign-in sets _kakaoFriendList to null and copies the invitable contacts into FBManager.
		Assert.Null(MyFriendList._kakaoFriendList);
		Assert.True(Global.isConnectedToServer());
	}

	[Fact]
	public void SignInWithoutFacebookClearsTheFriends()
	{
		// With network None, a stale invitable contact is removed at sign-in.
		CaramelSettings.network = Caramel.SNS.None;
		FBManager._invitableFriendList.Add(new FBFriendInfo());
		Scene("GameEntry", true);
		EngineHost.Step();
		Assert.Equal(Global._nextSceneNameAfterLogin, Application.loadedLevelName);
		Assert.Empty(FBManager._invitableFriendList);
	}

	[Fact]
	public void SignInInTheLobbyRefreshesTheLobbyList()
	{
		Scene("Lobby", false);
		LobbyListController lobbyList = Make<LobbyListController>("LobbyListController");
		// In the Lobby scene a sign-in keeps the scene and gives the lobby list the joined lobby.
		Login.instance.RequestLogin();
		Assert.Equal("Lobby", Application.loadedLevelName);
		Assert.Equal(new object[] { Caramel.instance.joinedLobby }, lobbyList._lobbies);
	}

	/// <summary>
	/// Builds a notice whose commands carry the err and cgp values as strings.
	/// </summary>
	static WOOPAROOMT_NOTI_COMMAND Command(string err, string cgp)
	{
		WOOPAROOMT_NOTI_COMMAND command = new WOOPAROOMT_NOTI_COMMAND();
		command.commands["err"] = err;
		command.commands["cgp"] = cgp;
		return command;
	}

	[Fact]
	public void CommandNoticeSetsTheFlagsOnce()
	{
		Scene("GameEntry", false);
		// Only the first notice after a boot counts: err "false" sets IS_IN_REVIEW and cgp "true"
		// sets _enableCGP, and the reversed second notice changes nothing.
		Deliver(Command("false", "true"));
		Assert.True(Global.IS_IN_REVIEW);
		Assert.True(GameInfo._enableCGP);
		Deliver(Command("true", "false"));
		Assert.True(Global.IS_IN_REVIEW);
		Assert.True(GameInfo._enableCGP);

		// After a new boot the first notice counts again: err "true" leaves IS_IN_REVIEW false and
		// the uppercase "TRUE" leaves _enableCGP false.
		Scene("GameEntry", false);
		Deliver(Command("true", "TRUE"));
		Assert.False(Global.IS_IN_REVIEW);
		Assert.False(GameInfo._enableCGP);
	}

	[Fact]
	public void MaintenanceOpensTheNotice()
	{
		Scene("GameEntry", false);
		// Maintenance opens the service-pause popup; OK opens the address that came with the error
		// and marks the lobby paused.
		CaramelServer.RaiseError(Caramel.Error.NowInMaintenance, "https://notice.example/maintenance");
		Assert.Equal(Text("ServicePause"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal(new[] { "https://notice.example/maintenance" }, EngineHost.openedURLs);
		Assert.True(LobbyController.instance._isServicePause);
	}

	[Fact]
	public void VersionMismatchOpensTheStore()
	{
		Scene("GameEntry", false);
		// The update popup is shown at once rather than queued, and OK opens the store address
		// from the error.
		CaramelServer.RaiseError(Caramel.Error.ClientVersionMismatch, "https://store.example/app");
		Assert.Equal(Text("UpdateApp"), PopupText);
		Assert.Empty(PopupManager._waitingPopups);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal(new[] { "https://store.example/app" }, EngineHost.openedURLs);
	}

	[Fact]
	public void PlatformNotAvailableReloadsGameEntry()
	{
		// From the lobby a platform failure shows the sign-in failure text, and after OK and a
		// frame GameEntry is loaded.
		Scene("Lobby", false);
		CaramelServer.RaiseError(Caramel.Error.PlatformNotAvailable, "");
		Assert.Equal(Text("FailtoLogin"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		EngineHost.Step();
		Assert.Equal("GameEntry", Application.loadedLevelName);
	}

	[Fact]
	public void CancelledSignInSaysWhereItGoesBack()
	{
		// The cancel text depends on the scene: LoginCancel in GameEntry and LoginCancel2 in the
		// lobby, after which GameEntry is loaded.
		Scene("GameEntry", false);
		CaramelServer.RaiseError(Caramel.Error.LoginCancelled, "");
		Assert.Equal(Text("LoginCancel"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		EngineHost.Step();

		Scene("Lobby", false);
		CaramelServer.RaiseError(Caramel.Error.LoginCancelled, "");
		Assert.Equal(Text("LoginCancel2"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		EngineHost.Step();
		Assert.Equal("GameEntry", Application.loadedLevelName);
	}

	/// <summary>
	/// A server flavor named Warning.Version whose URL entry holds the update address.
	/// </summary>
	static Flavor VersionWarning()
	{
		Flavor flavor = new Flavor();
		flavor.name = "Warning.Version";
		flavor["URL"] = "https://store.example/update";
		return flavor;
	}

	[Fact]
	public void VersionWarningOffersTheUpdateOnce()
	{
		Scene("GameEntry", false);
		Flavor other = new Flavor();
		other.name = "Warning.Other";
		// A flavor with another name shows nothing.
		CaramelServer.SetFlavor(other);
		Assert.Null(PopupText);

		// The warning shows a two-button popup at once and is consumed, so HasFlavor is false;
		// Cancel opens no address.
		CaramelServer.SetFlavor(VersionWarning());
		Assert.Equal(Text("WarningAppVersion"), PopupText);
		Assert.Equal(CommonPopup.BUTTON_TYPE.TWO, CommonPopup.instance._popup._buttonType);
		Assert.Empty(PopupManager._waitingPopups);
		Assert.False(Caramel.instance.HasFlavor("Warning.Version"));
		ClickPopup(CommonPopup.CLICK_BUTTON.CANCEL);
		Assert.Empty(EngineHost.openedURLs);

		// A later warning shows the popup again, and OK opens its URL.
		CaramelServer.SetFlavor(VersionWarning());
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal(new[] { "https://store.example/update" }, EngineHost.openedURLs);
	}
}
