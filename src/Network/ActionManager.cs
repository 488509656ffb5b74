using System.Collections.Generic;
using System.IO;

/// <summary>
/// Requests to the game server: each is queued, and the queue goes out in order, one packet per
/// message.
/// </summary>
public class ActionManager
{
	public static ActionManager instance = new ActionManager();

	List<XDR.IMessage> _actions = new List<XDR.IMessage>();

	public void Action(XDR.IMessage action)
	{
		_actions.Add(action);
	}

	public void OnSendActions()
	{
		foreach (XDR.IMessage action in _actions)
		{
			MemoryStream packet = new MemoryStream(action.GetLength());
			action.Save(new BinaryWriter(packet));
			Caramel.instance.Send(packet.ToArray());
		}
		_actions.Clear();
	}

	public void SendAccumulatedAction(XDR.IMessage action)
	{
		Action(action);
		OnSendActions();
	}
}
