/*
 * Serializes a request with three ulong fields, a ushort serial number and two signed one-byte
 * coordinates. GetLength, Save and Load handle the fields in one fixed order after an optional int
 * message ID, which is present only while the sub-message flag is false. Each coordinate travels
 * as a single byte: the sbyte is cast to byte when it is sized and written, and cast back when it
 * is read, so negative positions survive the round trip.
 */
using System.IO;
using System.Net;
using XDR;
using Translator = XDR.Translator;

namespace WooparooAction {

/// <summary>
/// Places a decoration from the bag on the map, as the new map object unInstanceNo.
/// </summary>
public sealed class WOOPAROOMT_REQ_PLACE_DECO_IN_BAG : IMessage
{
    public const int nMsgID = 88215562;

    public ulong unRequestTime;
    public ulong unInstanceNo;
    public ulong unBagInstanceNo;
    public ushort unItemSerialNo;
    /// <summary>
    /// Because the type is signed, coordinates can range from -128 to 127.
    /// </summary>
    public sbyte nX;
    public sbyte nY;

    public WOOPAROOMT_REQ_PLACE_DECO_IN_BAG()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_PLACE_DECO_IN_BAG";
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
        nLen += Translator.Serializer.GetULongLength(unInstanceNo);
        nLen += Translator.Serializer.GetULongLength(unBagInstanceNo);
        nLen += Translator.Serializer.GetUShortLength(unItemSerialNo);
        nLen += Translator.Serializer.GetByteLength((byte)nX);
        nLen += Translator.Serializer.GetByteLength((byte)nY);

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
        Translator.Serializer.SaveULong(stream, unBagInstanceNo);
        Translator.Serializer.SaveUShort(stream, unItemSerialNo);
        // In the default unchecked context, nX = -3 becomes byte 253 here, and Load casts 253 back
        // to sbyte, which gives -3 again.
        Translator.Serializer.SaveByte(stream, (byte)nX);
        Translator.Serializer.SaveByte(stream, (byte)nY);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A mismatched header stops the read before any coordinate or instance field is
            // touched.
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_PLACE_DECO_IN_BAG.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        unInstanceNo = Translator.Serializer.LoadULong(stream);
        unBagInstanceNo = Translator.Serializer.LoadULong(stream);
        // This is read in the same position Save writes it, between unBagInstanceNo and nX;
        // reordering any of these lines would break compatibility with data already written.
        unItemSerialNo = Translator.Serializer.LoadUShort(stream);
        nX = (sbyte)Translator.Serializer.LoadByte(stream);
        nY = (sbyte)Translator.Serializer.LoadByte(stream);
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
