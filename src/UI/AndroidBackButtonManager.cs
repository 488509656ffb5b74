using System;
using System.Collections.Generic;

/// <summary>
/// Who answers the Android back button: the handlers registered last answer first.
/// </summary>
public class AndroidBackButtonManager
{
	public static AndroidBackButtonManager instance = new AndroidBackButtonManager();

	public List<Action> _handlers = new List<Action>();
	public bool _isEnabled = false;

	public void Init()
	{
		_isEnabled = true;
	}

	public void RemoveAllHandler()
	{
		_handlers.Clear();
	}
}
