using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Hands each message that arrives from the game server to the handlers registered for its id.
/// </summary>
public class NetworkDispatcher
{
	public static NetworkDispatcher instance = new NetworkDispatcher();

	public delegate void MessageHandler(XDR.IMessage message);

	static Dictionary<int, List<MessageHandler>> _handlers = new Dictionary<int, List<MessageHandler>>();
	static Dictionary<int, Type> _messageTypes = new Dictionary<int, Type>();

	/// <summary>
	/// Learns every message of the game by its id, so that arriving packets can be read.
	/// </summary>
	public void Init()
	{
		foreach (Type type in typeof(NetworkDispatcher).Assembly.GetTypes())
		{
			if (type.IsSubclassOf(typeof(XDR.IMessage)) && !type.IsAbstract)
			{
				_messageTypes[MessageId(type)] = type;
			}
		}
	}

	static int MessageId(Type messageType)
	{
		return (int)messageType.GetField("nMsgID", BindingFlags.Public | BindingFlags.Static).GetValue(null);
	}

	/// <summary>
	/// Registers a handler for the message type; unless unique is false, a handler already there
	/// is not added twice.
	/// </summary>
	public static void AddMessageHandler(Type messageType, MessageHandler handler, bool unique = true)
	{
		int id = MessageId(messageType);
		_messageTypes[id] = messageType;
		List<MessageHandler> handlers;
		if (!_handlers.TryGetValue(id, out handlers))
		{
			handlers = new List<MessageHandler>();
			_handlers[id] = handlers;
		}
		if (!unique || !handlers.Contains(handler))
		{
			handlers.Add(handler);
		}
	}

	public static void RemoveMessageHandler(int messageId, MessageHandler handler)
	{
		List<MessageHandler> handlers;
		if (_handlers.TryGetValue(messageId, out handlers))
		{
			handlers.Remove(handler);
		}
	}

	public static void RemoveAllMessageHandler()
	{
		_handlers.Clear();
	}

	/// <summary>
	/// Reads the message in the packet and calls its handlers; a handler may remove itself.
	/// </summary>
	public void Dispatch(byte[] packet)
	{
		int id = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(packet, 0));
		Type type;
		if (!_messageTypes.TryGetValue(id, out type))
		{
			Debug.LogWarning("NetworkDispatcher: unknown message " + id);
			return;
		}
		XDR.IMessage message = (XDR.IMessage)Activator.CreateInstance(type);
		message.Load(new BinaryReader(new MemoryStream(packet)));
		List<MessageHandler> handlers;
		if (_handlers.TryGetValue(id, out handlers))
		{
			foreach (MessageHandler handler in handlers.ToArray())
			{
				handler(message);
			}
		}
	}
}
