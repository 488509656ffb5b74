using UnityEngine;

/// <summary>
/// Plays the UI's effect sounds.
/// </summary>
public class EffectSpeaker : MonoBehaviour
{
	public static EffectSpeaker instance = null;

	public AudioClip _buttonSound;
	AudioSource _source;

	void Awake()
	{
		instance = this;
		_source = gameObject.AddComponent<AudioSource>();
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public void PlayButton()
	{
		_source.PlayOneShot(_buttonSound);
	}
}
