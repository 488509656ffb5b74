/*
 * Reads and writes a fixed-shape request of three ulong fields: the request time, the bag instance
 * number and the stone instance number. GetLength sums their serialized sizes, Save writes them
 * and Load reads them back, all in that same order, after an optional big-endian int message ID.
 * The ID is present only while the sub-message flag is false, and an enclosing message must set
 * the flag to true before all three calls.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

namespace WooparooAction {

/// <summary>
/// Puts a creature stone from the bag into the altar, as the altar stone unStoneInsNo.
/// </summary>
public sealed class WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG : IMessage
{
    public const int nMsgID = 247390842;

    public ulong unRequestTime;
    public ulong unBagInstanceNo;
    public ulong unStoneInsNo;

    public WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG";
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
        nLen += Translator.Serializer.GetULongLength(unBagInstanceNo);
        nLen += Translator.Serializer.GetULongLength(unStoneInsNo);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The ID is written in network (big-endian) byte order, and Load reverses that with
            // NetworkToHostOrder before it compares.
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
        Translator.Serializer.SaveULong(stream, unBagInstanceNo);
        Translator.Serializer.SaveULong(stream, unStoneInsNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A wrong ID throws XDRException after 4 bytes have been consumed, so none of the
            // fields are read.
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_INCUBATE_STONE_IN_BAG.Load() - Invalid message identifier");
            }
        }

        // The field order must match Save exactly; swapping unBagInstanceNo and unStoneInsNo here
        // would silently exchange their values.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        unBagInstanceNo = Translator.Serializer.LoadULong(stream);
        unStoneInsNo = Translator.Serializer.LoadULong(stream);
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
