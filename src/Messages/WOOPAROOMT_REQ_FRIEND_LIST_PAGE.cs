/*
 * Requests a page of a player's friend list. The request carries a request time, that player's
 * user number, and an offset and count as unsigned ints, after the optional message id. GetLength,
 * Save and Load handle these four fields in one order. The paging values pass through unchecked,
 * so a count of 0 or an offset past the list's end is sent as is.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// Asks for one page of a player's friends: unCount of them from unOffset on.
/// </summary>
public sealed class WOOPAROOMT_REQ_FRIEND_LIST_PAGE : IMessage
{
    public const int nMsgID = 130020026;

    public ulong unRequestTime;
    public ulong unUSN;
    /// <summary>
    /// Both are unsigned 32-bit values, so neither can go negative. Per the summary, unOffset 40
    /// with unCount 20 asks for twenty friends starting at position 40.
    /// </summary>
    public uint unOffset;
    public uint unCount;

    public WOOPAROOMT_REQ_FRIEND_LIST_PAGE()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_FRIEND_LIST_PAGE";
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
        nLen += Translator.Serializer.GetULongLength(unUSN);
        nLen += Translator.Serializer.GetUIntLength(unOffset);
        nLen += Translator.Serializer.GetUIntLength(unCount);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveULong(stream, unUSN);
        Translator.Serializer.SaveUInt(stream, unOffset);
        Translator.Serializer.SaveUInt(stream, unCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_FRIEND_LIST_PAGE.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        unUSN = Translator.Serializer.LoadULong(stream);
        // The offset is read before the count, matching Save. Both share a type, so swapping them
        // would not be detected.
        unOffset = Translator.Serializer.LoadUInt(stream);
        unCount = Translator.Serializer.LoadUInt(stream);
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
