/*
 * Encodes a fixed-layout record for the XDR message scheme. Save writes the fields in declaration
 * order, Load reads them back in that same order, and GetLength adds up their encoded sizes so a
 * caller can size a buffer first. Unless the sub-message flag is set, each encoding starts with a
 * four-byte identifier in network byte order, which Load verifies before touching any field. The
 * flag must match on the writing and reading sides. The field sequence is the wire format, so
 * additions or reorderings go into all three methods together.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Master_Farm : IMessage
{
    public const int nMsgID = 418474;
    /// <summary>
    /// False for standalone messages, which carry the identifier header. True when this record is
    /// nested in another message and its fields follow directly.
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
    public uint tidNextLevel;
    public uint level;
    public string desc;
    public string resourcePath;
    /// <summary>
    /// startTime and endTime go through the ulong routines and sit between resourcePath and y in
    /// each of the three passes.
    /// </summary>
    public ulong startTime;
    public ulong endTime;
    public int y;
    public float scale;

    public Master_Farm()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_Farm";
    }

    public override int GetLength()
    {
        // Counts the header only when it will be written, so the total matches what Save emits for
        // the same flag setting.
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
        nLength += Serializer.GetUIntLength(tidNextLevel);
        nLength += Serializer.GetUIntLength(level);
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
            // The identifier is written straight to the BinaryWriter after a byte swap to
            // big-endian, not through Serializer like the fields that follow.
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
        Serializer.SaveUInt(stream, tidNextLevel);
        Serializer.SaveUInt(stream, level);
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
            // A wrong identifier throws before any field changes, so the instance keeps whatever
            // it held before the call.
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_Farm.Load() - Invalid message identifier");
            }
        }
        key_tid = Serializer.LoadUInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        priceType = Serializer.LoadByte(stream);
        price = Serializer.LoadUInt(stream);
        realPrice = Serializer.LoadUInt(stream);
        rewardExp = Serializer.LoadUInt(stream);
        sellPrice = Serializer.LoadUInt(stream);
        size = Serializer.LoadByte(stream);
        reqUserLevel = Serializer.LoadByte(stream);
        tidNextLevel = Serializer.LoadUInt(stream);
        level = Serializer.LoadUInt(stream);
        desc = Serializer.LoadString(stream, "utf-8");
        resourcePath = Serializer.LoadString(stream, "utf-8");
        startTime = Serializer.LoadULong(stream);
        endTime = Serializer.LoadULong(stream);
        y = Serializer.LoadInt(stream);
        scale = Serializer.LoadFloat(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Affects GetLength, Save and Load alike. Set it before any of them so sizing and encoding
        // agree.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
