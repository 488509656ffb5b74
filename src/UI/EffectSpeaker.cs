using System.Collections.Generic;

/// <summary>
/// Plays the interface's effect sounds. The engine has no speaker here, so each sound played is
/// kept in _played.
/// </summary>
public class EffectSpeaker
{
	public static EffectSpeaker instance = new EffectSpeaker();

	const string SOUND_BUTTON = "Sound/Effect/Button";

	public List<string> _played = new List<string>();

	public void PlayButton()
	{
		_played.Add(SOUND_BUTTON);
	}
}
