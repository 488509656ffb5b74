/*
 * Serializes a fifteen-field record. In this layout desc comes directly after reqUserLevel,
 * followed by resourcePath, startTime, endTime, y and scale. GetLength, Save and Load share one
 * field order and one optional four-byte identifier header, which the private sub-message flag
 * switches on or off. Because the reader relies only on order and width, the three methods and any
 * peer must change together.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Master_WooparooCross : IMessage
{
    public const int nMsgID = 250275418;
    /// <summary>
    /// Chooses between the standalone form, with the header, and the embedded form, without it.
    /// Both sides of a stream must choose the same.
    /// </summary>
    private bool bSubMessageFlag;

    public uint key_tid;
    public string name;
    public byte priceType;
    public uint price;
    public uint realPrice;
    public uint rewardExp;
    public uint sellPrice;
    public byte size;
    public byte reqUserLevel;
    public string desc;
    public string resourcePath;
    public ulong startTime;
    public ulong endTime;
    public int y;
    public float scale;

    public Master_WooparooCross()
    {
        // Defaults to standalone, so the identifier is written and checked unless the caller
        // changes the flag.
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_WooparooCross";
    }

    public override int GetLength()
    {
        // Totals the encoded size of each field as Save writes it, adding the header only for
        // standalone instances.
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(key_tid);
        nLength += Serializer.GetStringLength(name, "utf-8");
        nLength += Serializer.GetByteLength(priceType);
        nLength += Serializer.GetUIntLength(price);
        nLength += Serializer.GetUIntLength(realPrice);
        nLength += Serializer.GetUIntLength(rewardExp);
        nLength += Serializer.GetUIntLength(sellPrice);
        nLength += Serializer.GetByteLength(size);
        nLength += Serializer.GetByteLength(reqUserLevel);
        nLength += Serializer.GetStringLength(desc, "utf-8");
        nLength += Serializer.GetStringLength(resourcePath, "utf-8");
        nLength += Serializer.GetULongLength(startTime);
        nLength += Serializer.GetULongLength(endTime);
        nLength += Serializer.GetIntLength(y);
        nLength += Serializer.GetFloatLength(scale);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // The identifier is byte-swapped to big-endian and written straight to the stream,
            // ahead of all Serializer output.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, key_tid);
        Serializer.SaveString(stream, name, "utf-8");
        Serializer.SaveByte(stream, priceType);
        Serializer.SaveUInt(stream, price);
        Serializer.SaveUInt(stream, realPrice);
        Serializer.SaveUInt(stream, rewardExp);
        Serializer.SaveUInt(stream, sellPrice);
        Serializer.SaveByte(stream, size);
        Serializer.SaveByte(stream, reqUserLevel);
        Serializer.SaveString(stream, desc, "utf-8");
        Serializer.SaveString(stream, resourcePath, "utf-8");
        Serializer.SaveULong(stream, startTime);
        Serializer.SaveULong(stream, endTime);
        Serializer.SaveInt(stream, y);
        Serializer.SaveFloat(stream, scale);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // The identifier check runs before any assignment, so an unexpected message leaves
            // this object's fields as they were.
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_WooparooCross.Load() - Invalid message identifier");
            }
        }
        // Reads follow Save's sequence exactly. A reordered or retyped read here misplaces every
        // later field.
        key_tid = Serializer.LoadUInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        priceType = Serializer.LoadByte(stream);
        price = Serializer.LoadUInt(stream);
        realPrice = Serializer.LoadUInt(stream);
        rewardExp = Serializer.LoadUInt(stream);
        sellPrice = Serializer.LoadUInt(stream);
        size = Serializer.LoadByte(stream);
        reqUserLevel = Serializer.LoadByte(stream);
        desc = Serializer.LoadString(stream, "utf-8");
        resourcePath = Serializer.LoadString(stream, "utf-8");
        startTime = Serializer.LoadULong(stream);
        endTime = Serializer.LoadULong(stream);
        y = Serializer.LoadInt(stream);
        scale = Serializer.LoadFloat(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Set before sizing, writing or reading, since all three consult it.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
