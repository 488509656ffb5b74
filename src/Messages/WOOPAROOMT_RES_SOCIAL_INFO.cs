/*
 * Serializes the invite summary as a binary message. The fields are the id unless nested, the
 * error code, today's invite count, then a big-endian int count and that many ulong user numbers.
 * The list holds plain numbers, not sub-messages, so each element is sized, written and read
 * through the serializer's ulong calls. All three methods walk the fields in the same order.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

namespace XDR.game {

/// <summary>
/// The player's invites.
/// </summary>
public sealed class WOOPAROOMT_RES_SOCIAL_INFO : IMessage
{
    public const int nMsgID = 130030346;

    public uint unError;
    public uint unTodayInviteCount;
    public List<ulong> invitedUsns = new List<ulong>();

    public WOOPAROOMT_RES_SOCIAL_INFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_SOCIAL_INFO";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetUIntLength(unTodayInviteCount);
        // These are the four bytes of the count that Save writes before the user numbers.
        nLen += 4;
        foreach (ulong it in invitedUsns)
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

        Translator.Serializer.SaveUInt(stream, unError);
        Translator.Serializer.SaveUInt(stream, unTodayInviteCount);
        // Writing the list's length first lets Load know how many ulongs follow; for three invited
        // users the stream carries 3 and then three numbers.
        stream.Write((int)IPAddress.HostToNetworkOrder(invitedUsns.Count));
        foreach (ulong it in invitedUsns)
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
                throw new XDRException("WOOPAROOMT_RES_SOCIAL_INFO.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
        unTodayInviteCount = Translator.Serializer.LoadUInt(stream);
        // The list is cleared before reading so that a reused instance holds only this packet's
        // numbers. Duplicates in the stream are kept as sent, and a count of zero or less leaves
        // the list empty.
        invitedUsns.Clear();
        int invitedUsnsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < invitedUsnsCount; i++)
        {
            invitedUsns.Add(Translator.Serializer.LoadULong(stream));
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
