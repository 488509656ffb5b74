using UnityEngine;

/// <summary>
/// Each test starts from an empty engine and a fresh game state.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		EngineHost.Reset();
		QuestManager.instance.ClearData();
		NoticeManager.instance._scrollNotices.Clear();
	}

	protected static T Make<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
