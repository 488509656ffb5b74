/*
 * Serializes a response carrying only a uint error code, behind a big-endian int message ID that
 * the sub-message flag can turn off.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// The answer to a cancel.
/// </summary>
public sealed class WOOPAROOMT_RES_CANCEL_GAMEMATE : IMessage
{
    public const int nMsgID = 130030154;

    /// <summary>
    /// This is the sole payload, and this class gives no meaning to its values.
    /// </summary>
    public uint unError;

    public WOOPAROOMT_RES_CANCEL_GAMEMATE()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_CANCEL_GAMEMATE";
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

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream, unError);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws XDRException when the header names another message, and unError stays
            // unchanged.
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_RES_CANCEL_GAMEMATE.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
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
