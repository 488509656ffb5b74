/*
 * Converts a record to and from its XDR binary form. Here capacity is encoded as a uint and is
 * followed by the startTime and endTime ulongs and the y and scale values. GetLength predicts the
 * byte count, Save emits the fields in order and Load consumes them in that same order. The
 * private sub-message flag governs all three and decides whether a leading identifier is present.
 * Positions are implied only by order and width, so changing a field's type or position in one
 * method but not the others corrupts every later field on read.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Master_WooparooCave : IMessage
{
    public const int nMsgID = 252893962;
    /// <summary>
    /// Cleared by the constructor. When true, the header is omitted and Load reads the fields
    /// without checking any identifier.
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
    /// Saved and loaded through the uint routines in all three methods. Changing its type means
    /// changing every matching Serializer call.
    /// </summary>
    public uint capacity;
    public ulong startTime;
    public ulong endTime;
    public int y;
    public float scale;

    public Master_WooparooCave()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_WooparooCave";
    }

    public override int GetLength()
    {
        // Starts at zero and adds each field's size in Save's order. The header term is skipped
        // for sub-messages so the total tracks the actual output.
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
        nLength += Serializer.GetUIntLength(capacity);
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
            // Written directly through BinaryWriter after swapping to network order, so Load must
            // undo the swap with NetworkToHostOrder.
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
        Serializer.SaveUInt(stream, capacity);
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
            // Checked before any field is assigned. On a mismatch XDRException is thrown and the
            // object's earlier contents stay as they were.
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_WooparooCave.Load() - Invalid message identifier");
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
        capacity = Serializer.LoadUInt(stream);
        startTime = Serializer.LoadULong(stream);
        endTime = Serializer.LoadULong(stream);
        y = Serializer.LoadInt(stream);
        scale = Serializer.LoadFloat(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Call before GetLength, Save or Load. Each of them reads the flag at its start to decide
        // whether the header is handled.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
