using UnityEngine;

/// <summary>
/// A one-line notice shown for a while; _text is the line on screen, empty when nothing shows.
/// </summary>
public class UISimpleNoti : MonoBehaviour
{
	public static UISimpleNoti instance = null;

	const float DEFAULT_SHOW_TIME = 2f;

	public string _text = string.Empty;

	void Awake()
	{
		instance = this;
	}

	public void Show(string text)
	{
		Show(text, DEFAULT_SHOW_TIME);
	}

	public void Show(string text, float time)
	{
		_text = text;
		CancelInvoke("Hide");
		Invoke("Hide", time);
	}

	void Hide()
	{
		_text = string.Empty;
	}
}
