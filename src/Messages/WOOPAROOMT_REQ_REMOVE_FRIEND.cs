/*
 * Serializes a one-byte friend type followed by a ulong unFriendUSN, with an optional leading
 * big-endian int message ID controlled by the sub-message flag. The byte comes before the ulong in
 * GetLength, Save and Load alike, and that order is the layout of the stream.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// Ends a friendship of the given kind (REMOVE_FRIEND_TYPE).
/// </summary>
public sealed class WOOPAROOMT_REQ_REMOVE_FRIEND : IMessage
{
    public const int nMsgID = 130030170;

    /// <summary>
    /// The byte is passed through as it is; nothing in this class compares it with the allowed
    /// kinds.
    /// </summary>
    public byte unFriendType;
    public ulong unFriendUSN;

    public WOOPAROOMT_REQ_REMOVE_FRIEND()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_REMOVE_FRIEND";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetByteLength(unFriendType);
        nLen += Translator.Serializer.GetULongLength(unFriendUSN);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveByte(stream, unFriendType);
        Translator.Serializer.SaveULong(stream, unFriendUSN);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatch throws before either field is read, so the previous field values remain.
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_REMOVE_FRIEND.Load() - Invalid message identifier");
            }
        }

        // The type is read before the USN to mirror Save; reading them the other way round would
        // take bytes from the wrong fields.
        unFriendType = Translator.Serializer.LoadByte(stream);
        unFriendUSN = Translator.Serializer.LoadULong(stream);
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
