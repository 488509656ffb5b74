/*
 * Serializes a record of sixteen fields that carries several uint quantities and two ulong times,
 * and ends with the byte isGuild. GetLength, Save and Load each step through those fields in the
 * same order; Save and Load also handle the optional identifier header in front of them. The
 * private sub-message flag decides whether that header is present. Both ends of a stream must use
 * the same setting, and any field change must be mirrored across all three methods.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

public sealed class Master_Food : IMessage
{
    /// <summary>
    /// Compared against the first four bytes Load reads when the flag is clear. Any other value
    /// makes Load throw.
    /// </summary>
    public const int nMsgID = 241619578;
    private bool bSubMessageFlag;

    public uint key_tid;
    public string name;
    public byte priceType;
    public uint price;
    public uint realPrice;
    public uint amount;
    public uint realAmount;
    public uint produceTime;
    public uint rewardExp;
    public uint reqFarm;
    public byte isSpecial;
    public string desc;
    public string resourcePath;
    public ulong startTime;
    public ulong endTime;
    public byte isGuild;

    public Master_Food()
    {
        // Starts as a top-level message, so the header is written and expected until the flag is
        // changed.
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_Food";
    }

    public override int GetLength()
    {
        // Each term must correspond one-to-one with a Save call below. The header term applies
        // only when the flag is false, matching Save's own branch.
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
        nLength += Serializer.GetUIntLength(amount);
        nLength += Serializer.GetUIntLength(realAmount);
        nLength += Serializer.GetUIntLength(produceTime);
        nLength += Serializer.GetUIntLength(rewardExp);
        nLength += Serializer.GetUIntLength(reqFarm);
        nLength += Serializer.GetByteLength(isSpecial);
        nLength += Serializer.GetStringLength(desc, "utf-8");
        nLength += Serializer.GetStringLength(resourcePath, "utf-8");
        nLength += Serializer.GetULongLength(startTime);
        nLength += Serializer.GetULongLength(endTime);
        nLength += Serializer.GetByteLength(isGuild);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Swapped to network byte order so the identifier appears big-endian on the stream;
            // Load applies NetworkToHostOrder to read it back.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, key_tid);
        Serializer.SaveString(stream, name, "utf-8");
        Serializer.SaveByte(stream, priceType);
        Serializer.SaveUInt(stream, price);
        Serializer.SaveUInt(stream, realPrice);
        Serializer.SaveUInt(stream, amount);
        Serializer.SaveUInt(stream, realAmount);
        Serializer.SaveUInt(stream, produceTime);
        Serializer.SaveUInt(stream, rewardExp);
        Serializer.SaveUInt(stream, reqFarm);
        Serializer.SaveByte(stream, isSpecial);
        Serializer.SaveString(stream, desc, "utf-8");
        Serializer.SaveString(stream, resourcePath, "utf-8");
        Serializer.SaveULong(stream, startTime);
        Serializer.SaveULong(stream, endTime);
        Serializer.SaveByte(stream, isGuild);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Validation happens before any field is read, so a mismatched stream leaves the
            // current field values untouched.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_Food.Load() - Invalid message identifier");
            }
        }
        // Each read consumes exactly the bytes its matching Save call produced. Reading a field
        // out of order shifts all later fields onto the wrong bytes.
        key_tid = Serializer.LoadUInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        priceType = Serializer.LoadByte(stream);
        price = Serializer.LoadUInt(stream);
        realPrice = Serializer.LoadUInt(stream);
        amount = Serializer.LoadUInt(stream);
        realAmount = Serializer.LoadUInt(stream);
        produceTime = Serializer.LoadUInt(stream);
        rewardExp = Serializer.LoadUInt(stream);
        reqFarm = Serializer.LoadUInt(stream);
        isSpecial = Serializer.LoadByte(stream);
        desc = Serializer.LoadString(stream, "utf-8");
        resourcePath = Serializer.LoadString(stream, "utf-8");
        startTime = Serializer.LoadULong(stream);
        endTime = Serializer.LoadULong(stream);
        // If a read fails partway through, fields assigned before the failure keep their new
        // values.
        isGuild = Serializer.LoadByte(stream);
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        // Must be set identically on both sides before GetLength, Save or Load runs.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
