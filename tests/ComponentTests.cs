/*
 * Tests of standalone game components, each built directly on new objects: particle scaling and
 * self-destruction, the log printer, the timed scroll notice, view-quest completion and toolbar
 * cloning. The logger tests cover its log file, its filtered queue, its four-finger toggle and its
 * single instance. Timed tests advance EngineHost in fixed steps, so the asserted moments depend
 * on those step sizes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComponentTests : GameTest
{
	[Fact]
	public void ParticleScaleAppliesToTheOriginalValues()
	{
		GameObject effect = new GameObject("Effect");
		ParticleSystem outer = effect.AddComponent<ParticleSystem>();
		GameObject child = new GameObject("Sparks");
		child.transform.parent = effect.transform;
		ParticleSystem inner = child.AddComponent<ParticleSystem>();
		inner.startSize = 0.5f;
		inner.startSpeed = 3f;
		inner.gravityModifier = 0.2f;
		ParticleScaler scaler = effect.AddComponent<ParticleScaler>();

		// Calling SetScale(2) twice gives the same result as once because scaling uses the values
		// recorded originally. The inner system goes from 0.5, 3 and 0.2 to 1, 6 and 0.4, and the
		// outer one's values read 2, 10 and 0.
		scaler.SetScale(2f);
		scaler.SetScale(2f);
		Assert.Equal(new[] { 2f, 10f, 0f }, new[] { outer.startSize, outer.startSpeed, outer.gravityModifier });
		Assert.Equal(new[] { 1f, 6f, 0.4f }, new[] { inner.startSize, inner.startSpeed, inner.gravityModifier });

		// A scale of 1 restores the inner system's original values.
		scaler.SetScale(1f);
		Assert.Equal(new[] { 0.5f, 3f, 0.2f }, new[] { inner.startSize, inner.startSpeed, inner.gravityModifier });
	}

	[Fact]
	public void ParticleDestroysItselfAfterItsLongestTimeAndHalfASecond()
	{
		ParticleSystem particles = Make<ParticleSystem>("Burst");
		particles.duration = 2f;
		particles.startLifetime = 3f;
		particles.gameObject.AddComponent<ParticleAutoDestroy>();

		// Longest time is max(duration 2, lifetime 3) = 3, plus 0.5 gives 3.5. The object survives
		// 3.5 s of 0.1 s steps and is gone 0.3 s later.
		EngineHost.StepSeconds(3.5f, 0.1f);
		Assert.True(particles.gameObject != null);
		EngineHost.StepSeconds(0.3f, 0.1f);
		Assert.True(particles.gameObject == null);
	}

	static string LogFileText()
	{
		// Reads the most recently written file in the Log folder, decoded as UTF-16.
		string newest = Directory.GetFiles(Path.Combine(Application.persistentDataPath, "Log")).OrderBy(File.GetLastWriteTimeUtc).Last();
		return File.ReadAllText(newest, System.Text.Encoding.Unicode);
	}

	[Fact]
	public void LoggerWritesEveryMessageAndQueuesWhatPassesItsFilters()
	{
		LoggerPrinter logger = Make<LoggerPrinter>("Logger");
		logger._includeStrings = new[] { "Caramel", "UI", "StackTrace" };
		// "UI" is in both lists and exclusion wins: that insert returns "" as does one whose
		// category is not included at all.
		logger._excludeStrings = new[] { "UI" };
		EngineHost.Step();
		string id = Guid.NewGuid().ToString();

		Debug.Log("plain " + id);
		Debug.Log("Patch " + id);
		Debug.LogWarning("warned " + id);
		Debug.LogError("failed " + id);
		Assert.Equal("", logger.InsertLog(LogType.Log, "UI", "excluded"));
		Assert.Equal("", logger.InsertLog(LogType.Log, "Network", "not included"));
		logger.InsertLog(LogType.Log, "Caramel", "included");

		// Every Debug message reaches the file except the one containing "Patch"; warnings are
		// written with a "> [ Warning ]" tag.
		string file = LogFileText();
		Assert.Contains("plain " + id, file);
		Assert.Contains("> [ Warning ]", file);
		Assert.DoesNotContain("Patch " + id, file);
		LoggerPrinter.LoggerData[] queued = logger._logs.ToArray();
		// Four entries are queued: the warning in yellow, the error, its stack trace starting "> [
		// Error ]" and mentioning HandleLog, and the Caramel insert. The plain log is not queued.
		Assert.Equal(4, queued.Length);
		Assert.EndsWith("warned " + id, queued[0]._msg);
		Assert.Equal(Color.yellow, queued[0]._color);
		Assert.EndsWith("failed " + id, queued[1]._msg);
		Assert.Equal(logger.colors[(int)LoggerPrinter.ColorSet.Error], queued[1]._color);
		Assert.StartsWith("> [ Error ]", queued[2]._msg);
		Assert.Contains("HandleLog", queued[2]._msg);
		Assert.Equal(logger.colors[(int)LoggerPrinter.ColorSet.StackTrace], queued[2]._color);
		Assert.Equal(logger.colors[(int)LoggerPrinter.ColorSet.Caramel], queued[3]._color);

		string printed = "";
		// Once a print callback is set, the next frame prints the queue and empties it.
		logger._PrintLog = (msg, color) => printed += msg + "\n";
		EngineHost.Step();
		Assert.Contains("failed " + id, printed);
		Assert.Empty(logger._logs);
	}

	[Fact]
	public void LoggerTogglesOnceForEachFourFingerTouch()
	{
		LoggerPrinter logger = Make<LoggerPrinter>("Logger");
		int toggles = 0;
		logger._Toggle = () => toggles++;
		// Four touches with one of them Ended do not toggle.
		EngineHost.touches.AddRange(Enumerable.Repeat(new Touch { phase = TouchPhase.Stationary }, 3));
		EngineHost.touches.Add(new Touch { phase = TouchPhase.Ended });
		EngineHost.Step();
		Assert.Equal(0, toggles);

		// Changing the Ended touch to Began toggles once, and holding it for a second frame does
		// not toggle again.
		EngineHost.touches[3] = new Touch { phase = TouchPhase.Began };
		EngineHost.Step();
		EngineHost.Step();
		Assert.Equal(1, toggles);

		// Dropping to three touches and then adding a fourth toggles again, so each new
		// four-finger touch counts once.
		EngineHost.touches.RemoveAt(0);
		EngineHost.Step();
		EngineHost.touches.Add(new Touch { phase = TouchPhase.Moved });
		EngineHost.Step();
		Assert.Equal(2, toggles);
	}

	[Fact]
	public void LoggerKeepsOneInstance()
	{
		LoggerPrinter first = Make<LoggerPrinter>("Logger");
		LoggerPrinter second = Make<LoggerPrinter>("Logger");
		// The second logger destroys itself, so the engine's null comparison reports it gone, and
		// instance stays the first.
		Assert.True(second == null);
		Assert.Same(first, LoggerPrinter.instance);

		EngineHost.scenes["Next"] = () => { };
		Application.LoadLevel("Next");
		// Loading another level keeps the first logger alive.
		Assert.True(first != null);
		Assert.True(LoggerPrinter.exists);
	}

	[Fact]
	public void ScrollNoticeShowsEachShowTime()
	{
		UISimpleNoti noti = Make<UISimpleNoti>("SimpleNoti");
		NoticeManager.instance._scrollNotices.Add("Server check at noon");
		Make<ScrollNotice>("ScrollNotice")._showTime = 10;

		// With _showTime 10, the text is still empty after ten 1 s steps and appears on the
		// eleventh second. It is gone within 5 s and shows again 5 s after that.
		EngineHost.StepSeconds(10f, 1f);
		Assert.Equal("", noti._text);
		EngineHost.Step(1f);
		Assert.Equal("Server check at noon", noti._text);
		EngineHost.StepSeconds(5f, 1f);
		Assert.Equal("", noti._text);
		EngineHost.StepSeconds(5f, 1f);
		Assert.Equal("Server check at noon", noti._text);
	}

	[Fact]
	public void ScrollNoticeShowsNothingWithoutNotices()
	{
		UISimpleNoti noti = Make<UISimpleNoti>("SimpleNoti");
		Make<ScrollNotice>("ScrollNotice")._showTime = 10;
		EngineHost.StepSeconds(12f, 1f);
		Assert.Equal("", noti._text);
	}

	static Master_Quest Quest(uint id, string condition)
	{
		Master_Quest quest = new Master_Quest();
		quest.key_tid = id;
		quest.completeCondition = condition;
		QuestManager.instance.OpenQuest(quest);
		return quest;
	}

	[Fact]
	public void ViewQuestsCompleteOnTheirCount()
	{
		// Condition strings are a kind followed by an optional count after a comma.
		Quest(1, "view_roopa_house_collection,2");
		Quest(2, "view_roopa_house_stamp,many");
		Quest(3, "view_roopa_house_stamp");
		Quest(4, "feed_wooparoo,1");

		// The first check completes only quest 2. Quest 1 with count 2 is complete after three
		// checks, and quests 3 and 4 never complete here.
		QuestManager.instance.CheckQuestComplete(null);
		Assert.Equal(new uint[] { 2 }, QuestManager.instance._completedQuests);
		QuestManager.instance.CheckQuestComplete(null);
		QuestManager.instance.CheckQuestComplete(null);
		Assert.Equal(new uint[] { 2, 1 }, QuestManager.instance._completedQuests);
	}

	public class ToolbarScript : MonoBehaviour
	{
		public object _clicked;

		public void OnClickButton(object param)
		{
			_clicked = param;
		}
	}

	[Fact]
	public void ToolbarCloneCopiesSpritesAndCallsTheScript()
	{
		ToolbarInfo info = new ToolbarInfo();
		info._spriteIndexArray = new[] { 3, 4 };
		info._script = Make<ToolbarScript>("Menu");
		// The spaces around the method name are trimmed in both the source and the clone.
		info._method = " OnClickButton ";

		ToolbarInfo clone = info.Clone();
		Assert.Equal("OnClickButton", info._method);
		Assert.Equal("OnClickButton", clone._method);
		// The clone gets its own copy of the sprite index array with equal contents.
		Assert.NotSame(info._spriteIndexArray, clone._spriteIndexArray);
		Assert.Equal(info._spriteIndexArray, clone._spriteIndexArray);

		// The clone's click action calls the named method on the source's script with the given
		// parameter.
		clone.onClickAction("param");
		Assert.Equal("param", ((ToolbarScript)info._script)._clicked);
	}
}
