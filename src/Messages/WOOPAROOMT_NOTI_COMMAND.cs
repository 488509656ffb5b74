/*
 * Carries a map of string commands to string values. On the wire the optional message id is
 * followed by a four-byte count in network byte order, then each key and value as utf-8 strings.
 * Load clears the map and rebuilds it from the stream, while Save and GetLength walk the map as it
 * stands.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

namespace XDR.game {

/// <summary>
/// Commands the server sends to the client by name, such as "err" (review mode) and "cgp".
/// </summary>
public sealed class WOOPAROOMT_NOTI_COMMAND : IMessage
{
    public const int nMsgID = 193097354;

    public Dictionary<string, string> commands = new Dictionary<string, string>();

    public WOOPAROOMT_NOTI_COMMAND()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_NOTI_COMMAND";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // A fixed four bytes for the count, matching the int that Save writes with BinaryWriter.
        nLen += 4;
        foreach (KeyValuePair<string, string> it in commands)
        {
            nLen += Translator.Serializer.GetStringLength(it.Key, "utf-8");
            nLen += Translator.Serializer.GetStringLength(it.Value, "utf-8");
        }

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The count and the pairs come from the same dictionary, so the count matches the pairs
        // written as long as nothing changes the map during Save.
        stream.Write((int)IPAddress.HostToNetworkOrder(commands.Count));
        foreach (KeyValuePair<string, string> it in commands)
        {
            Translator.Serializer.SaveString(stream, it.Key, "utf-8");
            Translator.Serializer.SaveString(stream, it.Value, "utf-8");
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_NOTI_COMMAND.Load() - Invalid message identifier");
            }
        }

        // Clearing first keeps entries from an earlier Load out of the result.
        commands.Clear();
        // A zero or negative count leaves the map empty. A repeated key overwrites: a count of 3
        // with key "a" sent twice ends with two entries, holding the later "a" value.
        int commandsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < commandsCount; i++)
        {
            string key = Translator.Serializer.LoadString(stream, "utf-8");
            commands[key] = Translator.Serializer.LoadString(stream, "utf-8");
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
}
