/*
 * Sends a request time and the instance number of the bag item to use, after the optional message
 * id. The type lives in the WooparooAction namespace, and the alias pins Translator to
 * XDR.Translator so Translator.Serializer names that serializer here.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

namespace WooparooAction {

/// <summary>
/// Uses up a bag item: goods go to the player, a box is opened.
/// </summary>
public sealed class WOOPAROOMT_REQ_EXCHANGE_IN_BAG : IMessage
{
    public const int nMsgID = 154872314;

    public ulong unRequestTime;
    public ulong unBagInstanceNo;

    public WOOPAROOMT_REQ_EXCHANGE_IN_BAG()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_EXCHANGE_IN_BAG";
    }

    /// <summary>
    /// When true, the body is written without the id, for embedding in another message.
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
        nLen += Translator.Serializer.GetULongLength(unBagInstanceNo);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        // The instance number follows the time, and Load reads them back in this order.
        Translator.Serializer.SaveULong(stream, unBagInstanceNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                // A mismatched id throws before any field is read, leaving unRequestTime and
                // unBagInstanceNo as they were.
                throw new XDRException("WOOPAROOMT_REQ_EXCHANGE_IN_BAG.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        unBagInstanceNo = Translator.Serializer.LoadULong(stream);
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
