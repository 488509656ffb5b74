/// <summary>
/// The tutorial's state shared by every scene.
/// </summary>
public static class TutorialGlobal
{
	public static bool _isStarted = false;
}
