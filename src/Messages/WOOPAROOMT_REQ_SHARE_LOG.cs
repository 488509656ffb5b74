/*
 * Serializes a ulong request time and a one-byte share type, optionally preceded by a big-endian
 * int message ID. GetLength, Save and Load process the time before the type, and Load rejects a
 * stream whose leading ID differs from nMsgID by throwing XDRException.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// Tells the server the player shared through a network window (FBSendShareLogToServer.ShareInfoType).
/// </summary>
public sealed class WOOPAROOMT_REQ_SHARE_LOG : IMessage
{
    public const int nMsgID = 130030362;

    public ulong unRequestTime;
    /// <summary>
    /// The share kind is sent as one raw byte, so any value from 0 to 255 is written without
    /// checks.
    /// </summary>
    public byte unShareType;

    public WOOPAROOMT_REQ_SHARE_LOG()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_SHARE_LOG";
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
        nLen += Translator.Serializer.GetByteLength(unShareType);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The ID comes first, ahead of the payload, so a reader can tell which message follows
            // before it reads any further.
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveByte(stream, unShareType);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The int is converted back from network order before it is compared with nMsgID.
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_SHARE_LOG.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        unShareType = Translator.Serializer.LoadByte(stream);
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
