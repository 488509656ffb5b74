using System.Collections.Generic;

/// <summary>
/// Holds the scroll notices and hands them out in turn.
/// </summary>
public class NoticeManager
{
	public static NoticeManager instance = new NoticeManager();

	public List<string> _scrollNotices = new List<string>();
	int _nextScrollNotice = 0;

	/// <summary>
	/// The next notice, going round the list; null when there is none.
	/// </summary>
	public string GetScrollNotice()
	{
		if (_scrollNotices.Count == 0)
		{
			return null;
		}
		_nextScrollNotice %= _scrollNotices.Count;
		return _scrollNotices[_nextScrollNotice++];
	}
}
