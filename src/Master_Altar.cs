/*
 * Maps one record to and from a binary stream in the XDR message scheme. GetLength sizes the
 * record, Save writes it and Load reads it back, and all three walk the same fields in the same
 * order. A four-byte message ID header comes before the fields unless the instance is flagged as a
 * sub-message; in that case all three methods skip it. Field order and types form the wire layout,
 * so any change must be made identically in GetLength, Save and Load, and in whatever reads the
 * bytes.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Master_Altar : IMessage
{
    public const int nMsgID = 206901210;
    /// <summary>
    /// When true, the record sits inside another message and carries no header. Writer and reader
    /// must set this the same way, or every field is misread by the header's width.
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
    public byte capacity;
    public int y;
    public float scale;

    public Master_Altar()
    {
        // New instances start as top-level messages, so Save writes the header and Load expects it
        // until SetSubMessageFlag(true) is called.
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_Altar";
    }

    public override int GetLength()
    {
        // Adds each field's encoded size in the order Save writes them. The header term is counted
        // only when Save will write it.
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
        nLength += Serializer.GetByteLength(capacity);
        nLength += Serializer.GetIntLength(y);
        nLength += Serializer.GetFloatLength(scale);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder swaps the ID so its bytes land in big-endian order even though
            // BinaryWriter writes little-endian; Load reverses the same swap.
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
        Serializer.SaveByte(stream, capacity);
        Serializer.SaveInt(stream, y);
        Serializer.SaveFloat(stream, scale);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The header is checked before any field is assigned. On a mismatch, XDRException is
            // thrown and the object keeps its previous values.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_Altar.Load() - Invalid message identifier");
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
        capacity = Serializer.LoadByte(stream);
        y = Serializer.LoadInt(stream);
        scale = Serializer.LoadFloat(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Set this before GetLength, Save or Load. Changing it between sizing and writing makes
        // the computed length disagree with the bytes written.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
