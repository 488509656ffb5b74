/*
 * Exercises the static Global helpers against a game state that the constructor seeds with 100
 * manaball and 5 gems after MakeManagers. Each test sets up the master rows, cached files or
 * screen values it needs, calls one group of helpers and checks balances, the text of the open
 * popup, the loaded scene or the returned value. A popup opened by a helper stays open until
 * ClickPopup answers it, so tests click it away before checking the next popup or scene. Timed
 * behaviour is driven by EngineHost stepping frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class GlobalTests : GameTest
{
	/// <summary>
	/// Every test starts from 100 manaball and 5 gems; other balances keep what MakeManagers
	/// leaves, which the ruby checks below find empty.
	/// </summary>
	public GlobalTests()
	{
		MakeManagers();
		GameInfo.instance._manaball = 100;
		GameInfo.instance._gem = 5;
	}

	[Fact]
	public void ConsumeTakesThePriceAndAShortSpendOnlyOffersTheShop()
	{
		// Price type 1 draws on manaball: 100 − 30 leaves 70, and a spend that is covered opens no
		// popup.
		Assert.True(Global.Consume(1, 30));
		Assert.Equal(70, GameInfo.instance._manaball);
		Assert.Null(PopupText);

		CommonPopup.CLICK_BUTTON? clicked = null;
		// Gems hold 5, so a price of 10 fails and leaves the balance alone; the buy popup's button
		// reaches the callback, and OK also switches the shop to its cash page.
		Assert.False(Global.Consume(2, 10, btn => clicked = btn));
		Assert.Equal(5, GameInfo.instance._gem);
		Assert.Equal(Text("BuyGemPopup"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal(CommonPopup.CLICK_BUTTON.OK, clicked);
		Assert.True(Shop.instance._isCashShop);

		// Ruby (type 3) starts empty, so even 1 fails; after Income adds 4, spending exactly 4
		// succeeds and leaves 0, so a spend equal to the balance is allowed.
		Assert.False(Global.Consume(3, 1));
		Assert.Equal(Text("BuyRubyPopup"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.CANCEL);
		Global.Income(3, 4);
		Assert.True(Global.Consume(3, 4));
		Assert.Equal(0, GameInfo.instance._ruby);
	}

	[Fact]
	public void EnoughChecksEachPriceType()
	{
		// A price equal to the balance passes, and the unknown type 7 fails without any popup.
		Assert.True(Global.Enough(1, 100));
		Assert.True(Global.Enough(2, 5));
		Assert.False(Global.Enough(7, 1));
		Assert.Null(PopupText);

		// One over the balance fails and offers the matching buy popup, yet manaball stays 100
		// because Enough deducts nothing.
		Assert.False(Global.Enough(1, 101));
		Assert.Equal(Text("BuyManaballPopup"), PopupText);
		Assert.False(Global.Enough(3, 1));
		Assert.Equal(100, GameInfo.instance._manaball);
	}

	[Fact]
	public void RewardsGoWhereTheirRowSays()
	{
		// Each id gets typeno i + 1, so the seven ids map to typenos 1 to 7; typeno 9 gets no row.
		uint[] ids = { 105740170, 241619578, 36958298, 171709978, 81114090, 61209626, 226007322 };
		for (ushort i = 0; i < ids.Length; i++)
		{
			MasterData.data.typenoList[ids[i]] = (ushort)(i + 1);
		}
		// The first argument is the typeno and the second the count; the third picks the coupon
		// kind for typeno 7, where 3 and 4 give the two coupon entries checked below.
		Global.AddRewardImmediatly(1, 10, 0);
		Global.AddRewardImmediatly(2, 3, 0);
		Global.AddRewardImmediatly(3, 2, 0);
		Global.AddRewardImmediatly(4, 6, 0);
		Global.AddRewardImmediatly(5, 40, 0);
		Global.AddRewardImmediatly(6, 1, 0);
		Global.AddRewardImmediatly(7, 2, 3);
		Global.AddRewardImmediatly(7, 1, 4);
		Global.AddRewardImmediatly(9, 1, 0);

		// The totals trace back per typeno: manaball 100 + 10, food 3, gems 5 + 2 and ruby 1, and
		// typeno 9 adds nothing, so no GACHATICKET entry appears.
		Assert.Equal(new long[] { 110, 3, 7, 1 }, new[] { GameInfo.instance._manaball, GameInfo.instance._food, GameInfo.instance._gem, GameInfo.instance._ruby });
		Assert.Equal(6ul, GameData.data._mapInfo._roopaJar._poopQuantity);
		Assert.Equal(40ul, GameInfo.instance._exp);
		Dictionary<MasterData.COUPON_TYPE, int> coupons = GameData.data._playerInfo._coupons;
		Assert.Equal(2, coupons[MasterData.COUPON_TYPE.PREMIUMGACHATICKET]);
		Assert.Equal(1, coupons[MasterData.COUPON_TYPE.LUCKYUPTICKET]);
		Assert.False(coupons.ContainsKey(MasterData.COUPON_TYPE.GACHATICKET));
	}

	/// <summary>
	/// Builds a master creature from a flag byte and one attribute, the two inputs that the kind,
	/// breeding and growth helpers below read.
	/// </summary>
	static Master_Wooparoo Creature(byte flags, uint attribute = 1)
	{
		Master_Wooparoo creature = new Master_Wooparoo();
		creature.flags = flags;
		creature.attributes.Add(attribute);
		return creature;
	}

	[Fact]
	public void CreatureFlagsDecideItsKind()
	{
		// Flag 0x02 gives kind 0; 0x08 gives 1 with a start and end time set and 2 with them left
		// at their defaults; 0x10 gives 3; 0x01 alone gives −1.
		Assert.Equal(0, Global.GetLimitedWooparooType(Creature(0x02)));
		Master_Wooparoo timed = Creature(0x08);
		timed.startTime = 100;
		timed.endTime = 200;
		Assert.Equal(1, Global.GetLimitedWooparooType(timed));
		Assert.Equal(2, Global.GetLimitedWooparooType(Creature(0x08)));
		Assert.Equal(3, Global.GetLimitedWooparooType(Creature(0x10)));
		Assert.Equal(-1, Global.GetLimitedWooparooType(Creature(0x01)));
		// Flag 0x04 makes both breeding checks refuse the creature, while 0x01 does not.
		Assert.True(Global.IsCanNotBreedWooparoo(Creature(0x04)));
		Assert.False(Global.IsCanNotBreedWooparoo(Creature(0x01)));
		Assert.True(Global.IsCanNotBreedSameWooparoo(Creature(0x04)));
	}

	[Fact]
	public void GrowthStepAndShownLevelFollowTheCreatureKind()
	{
		Master_Wooparoo plain = Creature(0);
		// With attribute 1 the step rises with level: level 3 is step 1, level 4 is step 2 and
		// level 7 is step 3; passing true, or using attribute 11, keeps step 1.
		Assert.Equal(1, Global.GetWooparooGrowthStepID(plain, 3, false));
		Assert.Equal(2, Global.GetWooparooGrowthStepID(plain, 4, false));
		Assert.Equal(3, Global.GetWooparooGrowthStepID(plain, 7, false));
		Assert.Equal(1, Global.GetWooparooGrowthStepID(plain, 7, true));
		Assert.Equal(1, Global.GetWooparooGrowthStepID(Creature(0, 11), 9, false));

		// The shown level follows the master row chosen by _serialNo: the attribute 1 creature
		// shows its level 8, the attribute 11 one its strengthenLevel 2.
		MasterData.data.wooparoos[5] = plain;
		MasterData.data.wooparoos[6] = Creature(0, 11);
		GameData.Wooparoo owned = new GameData.Wooparoo();
		owned._level = 8;
		owned.strengthenLevel = 2;
		owned._serialNo = 5;
		Assert.Equal(8, Global.GetDisplayWooparooLevel(owned));
		owned._serialNo = 6;
		Assert.Equal(2, Global.GetDisplayWooparooLevel(owned));
	}

	/// <summary>
	/// Fills userLevels with keys 1 to n in argument order, so the first value is level 1's reqExp.
	/// </summary>
	static void Levels(params ulong[] reqExp)
	{
		for (int i = 0; i < reqExp.Length; i++)
		{
			Master_UserLevel level = new Master_UserLevel();
			level.reqExp = reqExp[i];
			MasterData.data.userLevels[(byte)(i + 1)] = level;
		}
	}

	[Fact]
	public void HatchExpGrowsFromTheCustomDataLevel()
	{
		// Levels 1 to 14 need 100 each, level 15 needs 1000 and level 16 needs 1500.
		Levels(100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 100, 1000, 1500);
		Master_Wooparoo creature = Creature(0);
		creature.rewardExp = 250;
		creature.expFactor = 4f;

		// The result follows the player level: at 14 it equals the rewardExp of 250, at 16 it
		// rises to 1800.
		GameData.data._playerInfo.level = 14;
		Assert.Equal(250u, Global.GetWooparooHatchExp(creature));
		GameData.data._playerInfo.level = 16;
		Assert.Equal(1800u, Global.GetWooparooHatchExp(creature));

		// Clearing the parsed custom data makes the next call read the cached file again; the line
		// without a tab does not keep the WooparooHatchCalcLevel entry from taking effect, which
		// changes the result to 1400.
		Global._customData.Clear();
		Cache("Bundle/Etc/CustomData.txt", Encoding.UTF8.GetBytes("WooparooHatchCalcLevel\t16\nbroken line\n"));
		Assert.Equal(1400u, Global.GetWooparooHatchExp(creature));
		// GetTotalXp(16) equals the summed reqExp of levels 1 to 16: 14 × 100 + 1000 + 1500 =
		// 3900.
		Assert.Equal(1400ul + 1000 + 1500, Global.GetTotalXp(16));
	}

	[Fact]
	public void DecorationExpAndSellPriceFollowThePriceType()
	{
		// The trade row for typeno 21, the player level 2 and the two setup rates feed the
		// gem-priced decoration, turning its price of 10 into 15 exp and a sell price of 7.
		MasterData.data.typenoList[105740170] = 21;
		Master_GemTradeItem trade = new Master_GemTradeItem();
		trade.itemTypeNo = 21;
		trade.price = 30;
		trade.countPerUserLevel.AddRange(new uint[] { 60, 90 });
		MasterData.data.gemTradeItems[1] = trade;
		MasterData.data.setup.fBuyDecoExpRate = 0.5f;
		MasterData.data.setup.fSellManaRate = 0.25f;
		GameData.data._playerInfo.level = 2;

		Master_Decoration gemDeco = new Master_Decoration();
		gemDeco.priceType = 2;
		gemDeco.price = 10;
		Assert.Equal(15u, Global.GetDecorationExp(gemDeco));
		Assert.Equal(7u, Global.GetDecorationSellPrice(gemDeco));

		// A manaball-priced decoration returns its own rewardExp and sellPrice unchanged.
		Master_Decoration manaDeco = new Master_Decoration();
		manaDeco.priceType = 1;
		manaDeco.rewardExp = 12;
		manaDeco.sellPrice = 300;
		Assert.Equal(12u, Global.GetDecorationExp(manaDeco));
		Assert.Equal(300u, Global.GetDecorationSellPrice(manaDeco));
	}

	[Fact]
	public void EncryptIsUndoneWithTheSameMemberNumber()
	{
		// The two member numbers differ in their leading digits but share the last eight, and
		// decrypting still restores the text, non-ASCII characters included.
		string secret = Global.Encrypt(1234567890123, "gift:사과 3");
		Assert.NotEqual("gift:사과 3", secret);
		Assert.Equal("gift:사과 3", Global.Decrypt(9990067890123, secret));
		// Text that cannot be decrypted comes back as given instead of throwing.
		Assert.Equal("not base64!", Global.Decrypt(1234567890123, "not base64!"));
	}

	[Fact]
	public void TextAndDateUtilities()
	{
		// The limit counts bytes: in UTF-8 two syllables take 6 bytes and a third would make 9, so
		// only two fit in 7, while short ASCII text is kept whole.
		Assert.Equal("가나", Global.ToLimitBytes("가나다라", 7));
		Assert.Equal("abc", Global.ToLimitBytes("abc", 7));
		// The fourteen digits are read as year, month, day, hour, minute and second.
		Assert.Equal(new DateTime(2026, 12, 13, 18, 27, 57), Global.FromYYYYMMDDhhmmss("20261213182757"));
		// Each '<' comes back doubled.
		Assert.Equal("a<<b>", Global.FilterTag("a<b>"));
		// 12345 is cut to whole thousands as 12k, while 9999 is printed in full with a grouping
		// comma.
		Assert.Equal("12k", Global.GetManaToString(12345));
		Assert.Equal("9,999", Global.GetManaToString(9999));
	}

	[Fact]
	public void ReferrerAndCustomDataAreReadIntoKeysAndValues()
	{
		// The referrer file holds a percent-encoded query; after decoding, the id and rf pairs are
		// kept and the part without '=' is dropped, leaving two entries.
		File.WriteAllText(Path.Combine(Application.temporaryCachePath, "__temporary_referrer.data"), "market%3A%2F%2Fdetails%3Fid%3Dgame%26rf%3D77%26broken");
		Dictionary<string, string> referrer = Global.GetWooparooReceiverData();
		Assert.Equal("game", referrer["id"]);
		Assert.Equal("77", referrer["rf"]);
		Assert.Equal(2, referrer.Count);
		Assert.Empty(Global.ReferrerStringToKeyValue(""));

		// Lines split at the tab into key and value; the line with no tab is passed over, and a
		// missing key yields the given fallback.
		Cache("Bundle/Etc/CustomData.txt", Encoding.UTF8.GetBytes("EventBanner\ton\nno tab here\n"));
		Assert.Equal("on", Global.GetCustomData("EventBanner"));
		Assert.Equal("fallback", Global.GetCustomData("Missing", "fallback"));
	}

	[Fact]
	public void NetworkErrorPopupSaysWhatWentWrong()
	{
		// Code 0 and code 16777217 each have their own text; an unlisted code such as 42 gets the
		// receive-data text with the code appended, shown as a warning.
		Global.ShowNetworkErrorPopup(0);
		Assert.Equal(Text("Error_Network_TryLater"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Global.ShowNetworkErrorPopup(16777217);
		Assert.Equal(Text("Error_Network_GameMateProposalCanceled"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Global.ShowNetworkErrorPopup(42);
		Assert.Equal(Text("Error_Network_ReceiveData") + "\nErrorCode :42", PopupText);
		Assert.Equal(CommonPopup.POPUP_TYPE.WARNING, CommonPopup.instance._popup._popupType);
	}

	[Fact]
	public void TimeoutShowsItsPopupAfterTenSecondsUnlessStopped()
	{
		CommonPopup.CLICK_BUTTON? clicked = null;
		Action<CommonPopup.CLICK_BUTTON> onTimeOut = btn => clicked = btn;
		// The popup needs ten seconds: after 9.9 none shows, after another 0.2 it does, and its
		// button reaches the callback.
		Global.StartTimeOut(onTimeOut);
		EngineHost.StepSeconds(9.9f, 0.1f);
		Assert.Null(PopupText);
		EngineHost.StepSeconds(0.2f, 0.1f);
		Assert.Equal(Text("Error_Network_TryLater"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal(CommonPopup.CLICK_BUTTON.OK, clicked);

		// Stopping with the same callback after 5 seconds cancels it, so 11 seconds in all bring
		// no popup.
		Global.StartTimeOut(onTimeOut);
		EngineHost.StepSeconds(5f, 0.1f);
		Global.StopTimeOut(onTimeOut);
		EngineHost.StepSeconds(6f, 0.1f);
		Assert.Null(PopupText);
	}

	[Fact]
	public void CloseAllPopupClosesEveryOpenWindow()
	{
		// Opens every window kind that the close pass is checked against, plus two error popups.
		UISocial social = Make<UISocial>("Social");
		UIMailBox mail = Make<UIMailBox>("Mail");
		UITodayComment comment = Make<UITodayComment>("Comment");
		UIAchievement achievement = Make<UIAchievement>("Achievement");
		UIBasePopup window = Make<UIBasePopup>("Window");
		Global.ShowNetworkErrorPopup(0);
		Global.ShowNetworkErrorPopup(1);

		Global.CloseAllPopup();
		// Closing takes effect after a frame; destroyed components then compare equal to null, and
		// the popup queue is empty.
		EngineHost.Step();
		Assert.True(social == null && mail == null && comment == null && achievement == null && window == null);
		Assert.Null(PopupText);
		Assert.Empty(PopupManager._waitingPopups);

		// With the tutorial flag set the social window survives the close pass; the flag is
		// static, so it is reset before the assert to keep later tests unaffected.
		UISocial._isOpenedInTutorial = true;
		social = Make<UISocial>("Social");
		Global.CloseAllPopup();
		EngineHost.Step();
		UISocial._isOpenedInTutorial = false;
		Assert.True(social != null);
	}

	[Fact]
	public void ReloadPopupLoadsTheLoadingScene()
	{
		// A known key is shown as its text and an unknown one as the raw string, and after a frame
		// the Loading scene is active.
		Global.ShowReloadErrorPopup("ServicePause");
		Assert.Equal(Text("ServicePause"), PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Global.ShowReloadErrorPopup("No such key");
		Assert.Equal("No such key", PopupText);
		EngineHost.Step();
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ResourcesLoadFromTheCacheOrShowTheErrorPopup()
	{
		// LoadResourcePng finds the file cached under the Bundle prefix with a .png extension, and
		// the texture keeps its 64 × 32 size.
		Cache("Bundle/Photo/Stone/fire.png", Png(64, 32));
		Texture2D stone = Global.LoadResourcePng("Photo/Stone/fire");
		Assert.Equal(64, stone.width);
		Assert.Equal(32, stone.height);
		Cache("Bundle/Sound/click.ogg", new byte[] { 1 });
		Assert.Equal("click", Global.LoadResourceSound("Sound/click").name);
		string photo = Cache("Photo/friend.png", Png(64, 32));
		Assert.Equal(64, Global.LoadImage(photo).width);
		// Opening the file for exclusive read and write succeeds only once LoadImage has released
		// it.
		new FileStream(photo, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();

		// A missing resource returns null and shows the raw resource-error key; OK sends the game
		// back to GameEntry.
		Assert.Null(Global.LoadResourcePng("Photo/Stone/missing"));
		Assert.Equal("Caramel_Error_ResourceError", PopupText);
		ClickPopup(CommonPopup.CLICK_BUTTON.OK);
		Assert.Equal("GameEntry", Application.loadedLevelName);

		// A cached file that is not an image is deleted and the error is remembered: the first
		// FormerResourceErrorCheck reports it and clears it, so the second returns false.
		string broken = Cache("Bundle/Photo/Stone/broken.png", Encoding.ASCII.GetBytes("not an image"));
		Assert.Null(Global.LoadResourcePng("Photo/Stone/broken"));
		Assert.False(File.Exists(broken));
		Assert.True(Global.FormerResourceErrorCheck());
		Assert.False(Global.FormerResourceErrorCheck());
	}

	[Fact]
	public void SetSizeToFitShrinksAWideText()
	{
		PatchBlock block = Make<PatchBlock>("Block");
		PatchBlock.Text name = block.FindPiece<PatchBlock.Text>("Name");
		// Here "abc" measures 60, or 20 per character, so these 15 characters are 300 wide and
		// fitting them into 200 scales x to 200 / 300 = 2/3.
		name.text = "abcdefghijklmno";
		Assert.Equal(200f, Global.SetSizeToFit(name, block, 200, true), 3);
		Assert.Equal(2f / 3f, name._frame._scale.x, 3);

		name.text = "abc";
		// Text already narrower than the limit returns its own width of 60 and keeps scale 1.
		Assert.Equal(60f, Global.SetSizeToFit(name, block, 200, true));
		Assert.Equal(1f, name._frame._scale.x);
		Assert.Equal(1, Global.GetTextLineCount(name, block));
	}

	[Fact]
	public void AddressesComeFromTheController()
	{
		// Member number 31 is appended as the rf value of the market address.
		GameData.data._playerInfo._memberNo = 31;
		// The download folder keeps a trailing slash that GetCaramelURL leaves off for the same
		// update address.
		Assert.Equal("http://127.0.0.1:8080/update/", Global.GetDownloadFolder());
		Assert.Equal("http://127.0.0.1:8080/update", Global.GetCaramelURL(CaramelController.Address.Update));
		Assert.Equal(CaramelBehaviour.controller._marketUrl + "&rf=31", Global.GetInstallUrl());
		Assert.Equal("1.0.0.1", Global.GetClientVersion());
		// In this setup the unique id and MAC address come back empty and isiOSBuild is false.
		Assert.Equal("", Global.GetUniqueId());
		Assert.Equal("", Global.GetMacAddress());
		Assert.False(Global.isiOSBuild());
	}
}
