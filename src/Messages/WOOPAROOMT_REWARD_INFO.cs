/*
 * Serializes one reward as a binary message: the item type number and serial number as ushorts,
 * then the signed count, with the id in front only when the message is not nested. GetLength, Save
 * and Load keep that field order, so a change to one of them must be made in all three.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// A reward: count of an item type (and serial number for coupons).
/// </summary>
public sealed class WOOPAROOMT_REWARD_INFO : IMessage
{
    public const int nMsgID = 130030058;

    public ushort unItemTypeNo;
    public ushort unItemSerialNo;
    /// <summary>
    /// The count is a signed int, so the stream can carry a negative count as well as a positive
    /// one.
    /// </summary>
    public int nCount;

    public WOOPAROOMT_REWARD_INFO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REWARD_INFO";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // The two ushort fields come before the count here, in the same order Save writes them and
        // Load reads them.
        nLen += Translator.Serializer.GetUShortLength(unItemTypeNo);
        nLen += Translator.Serializer.GetUShortLength(unItemSerialNo);
        nLen += Translator.Serializer.GetIntLength(nCount);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUShort(stream, unItemTypeNo);
        Translator.Serializer.SaveUShort(stream, unItemSerialNo);
        Translator.Serializer.SaveInt(stream, nCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The id is checked before any field is read, so on a mismatch the three fields keep
            // their old values and XDRException is thrown.
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REWARD_INFO.Load() - Invalid message identifier");
            }
        }

        unItemTypeNo = Translator.Serializer.LoadUShort(stream);
        unItemSerialNo = Translator.Serializer.LoadUShort(stream);
        nCount = Translator.Serializer.LoadInt(stream);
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
