/*
 * Sends a friend request as a request time, the target user number and a one-byte add type,
 * written in that order after the optional message id. GetLength, Save and Load keep the same
 * field order. The add type is stored as whatever byte the caller sets; nothing here limits it to
 * the two values the summary names.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// Asks to add a friend (add type 1) or to propose a best friend (add type 2).
/// </summary>
public sealed class WOOPAROOMT_REQ_ADD_FRIEND : IMessage
{
    public const int nMsgID = 130020042;

    public ulong unRequestTime;
    public ulong unFriendUSN;
    /// <summary>
    /// Held in one byte, so only values 0 to 255 can be carried, and the caller must cast into that
    /// range.
    /// </summary>
    public byte unAddType;

    public WOOPAROOMT_REQ_ADD_FRIEND()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_ADD_FRIEND";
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
        nLen += Translator.Serializer.GetULongLength(unFriendUSN);
        nLen += Translator.Serializer.GetByteLength(unAddType);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveULong(stream, unFriendUSN);
        Translator.Serializer.SaveByte(stream, unAddType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_ADD_FRIEND.Load() - Invalid message identifier");
            }
        }

        // Fields are read back in Save's order: time, friend, type. Swapping the two ulong reads
        // would not fail but would mix up their values.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        unFriendUSN = Translator.Serializer.LoadULong(stream);
        unAddType = Translator.Serializer.LoadByte(stream);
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
