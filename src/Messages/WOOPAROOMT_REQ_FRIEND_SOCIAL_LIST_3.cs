/*
 * Serializes a request carrying a request time, a one-byte list type and a list of ulong values
 * named usns, to and from a binary stream. GetLength, Save and Load walk the same fields in the
 * same order: an optional int message ID, the time, the type, a 4-byte count, then each usns
 * entry. The private sub-message flag, set through SetSubMessageFlag, decides for all three
 * whether the ID header is present, so it must hold the same value when sizing, writing and
 * reading one message.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

namespace XDR.game {

/// <summary>
/// Asks for the social info of the given users, for the list of the given type.
/// </summary>
public sealed class WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3 : IMessage
{
    /// <summary>
    /// Save writes this as the header when the flag is false, and Load checks the incoming header
    /// against it.
    /// </summary>
    public const int nMsgID = 130030202;

    public ulong unRequestTime;
    public byte unListType;
    public List<ulong> usns = new List<ulong>();

    public WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetByteLength(unListType);
        // Four bytes for the int count that Save writes with BinaryWriter.Write(int) before the
        // entries; an empty usns still costs these 4 bytes.
        nLen += 4;
        foreach (ulong it in usns)
        {
            nLen += Translator.Serializer.GetULongLength(it);
        }

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveByte(stream, unListType);
        // The count goes out big-endian through HostToNetworkOrder, and Load undoes it with
        // NetworkToHostOrder; with three entries the stream holds the count 3 followed by three
        // SaveULong values.
        stream.Write((int)IPAddress.HostToNetworkOrder(usns.Count));
        foreach (ulong it in usns)
        {
            Translator.Serializer.SaveULong(stream, it);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_FRIEND_SOCIAL_LIST_3.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        unListType = Translator.Serializer.LoadByte(stream);
        // Clearing first means that loading into a reused instance replaces the old entries
        // instead of appending to them.
        usns.Clear();
        int usnsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // A count of zero or below runs no iterations, which leaves usns empty.
        for (int i = 0; i < usnsCount; i++)
        {
            usns.Add(Translator.Serializer.LoadULong(stream));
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
