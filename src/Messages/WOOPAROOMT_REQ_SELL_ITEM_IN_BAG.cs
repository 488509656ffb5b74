/*
 * Serializes a request of two ulong fields, the request time and the item's instance number, after
 * an optional big-endian int message ID. GetLength, Save and Load use the same layout, and all
 * three leave the ID out when the sub-message flag is true.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

namespace WooparooAction {

/// <summary>
/// Sells a bag item for manaballs.
/// </summary>
public sealed class WOOPAROOMT_REQ_SELL_ITEM_IN_BAG : IMessage
{
    public const int nMsgID = 201436730;

    public ulong unRequestTime;
    public ulong unInstanceNo;

    public WOOPAROOMT_REQ_SELL_ITEM_IN_BAG()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_SELL_ITEM_IN_BAG";
    }

    /// <summary>
    /// This must keep the same value across GetLength, Save and Load of one message; changing it in
    /// between makes the computed length disagree with the bytes that are written or expected.
    /// </summary>
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetULongLength(unInstanceNo);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveULong(stream, unInstanceNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // Throws XDRException and leaves both fields unchanged when the header names a
            // different message.
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_SELL_ITEM_IN_BAG.Load() - Invalid message identifier");
            }
        }

        // Time first, then instance number, exactly as Save wrote them.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        unInstanceNo = Translator.Serializer.LoadULong(stream);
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
