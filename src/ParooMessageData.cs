/*
 * Defines message classes that each turn a fixed group of public fields into a byte stream and
 * read them back for the XDR messaging layer. Every class keeps the same contract: GetLength
 * predicts the byte count, Save writes the fields, and Load reads them back in exactly the same
 * order. Unless the sub-message flag is set, a message starts with a 4-byte identifier in network
 * byte order, and Load throws XDRException if that identifier is not the class's nMsgID. Scalar
 * fields go through Translator.Serializer, while each list is written as a 4-byte big-endian count
 * followed by its elements.
 */
using XDR;
using System.IO;
using System.Net;
using System.Collections.Generic;
namespace XDR.game {

/// <summary>
/// Message with two uint fields, unError then gemCookieCount, written after the optional identifier
/// in that order and with no variable-length data.
/// </summary>
public sealed class WOOPAROOMT_RES_GEMCOOKIE_COUNT : IMessage
{
    /// <summary>
    /// Written first on the wire and compared in Load, so it is what lets a reader reject bytes
    /// meant for another class; if two classes shared a value, that check could not tell them
    /// apart.
    /// </summary>
    public const int nMsgID = 97080266;

    public uint unError;
    public uint gemCookieCount;

    public WOOPAROOMT_RES_GEMCOOKIE_COUNT()
    {
        // New instances are top-level messages, so by default the identifier is counted, written
        // and checked.
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_GEMCOOKIE_COUNT";
    }

    /// <summary>
    /// When true, GetLength, Save and Load all skip the leading identifier, so the body alone is
    /// handled; writer and reader must agree on it, because a mismatch shifts every later field by
    /// four bytes.
    /// </summary>
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        // The total has to equal what Save writes, since callers may size buffers from it; the
        // identifier adds its length only when Save will actually write it.
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetUIntLength(gemCookieCount);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // BinaryWriter.Write(int) emits little-endian bytes, so the value is swapped to
            // network order first; on a little-endian host this makes the identifier's bytes come
            // out most-significant first.
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream,unError);
        Translator.Serializer.SaveUInt(stream,gemCookieCount);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // Undoes the swap Save applied; reading with a plain ReadInt32 and no conversion would
            // give a different value on a little-endian host and fail the check.
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A different identifier means the stream holds another message type or is misaligned;
            // the throw happens before any field is assigned, so the object keeps its previous
            // values.
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_RES_GEMCOOKIE_COUNT.Load() - Invalid message identifier");
            }

        }

        // Fields are read in the order Save wrote them; reordering or retyping a field in one of
        // GetLength, Save or Load without the other two breaks the round trip.
        unError = Translator.Serializer.LoadUInt(stream);
        gemCookieCount = Translator.Serializer.LoadUInt(stream);
    }

    /// <summary>
    /// No other state depends on the flag, so it can be changed at any time and takes effect on the
    /// next GetLength, Save or Load call.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Message whose only body field is a string, encoded as UTF-8 on both write and read.
/// </summary>
public sealed class WOOPAROOMT_SET_CPA_DEVICE_ID : IMessage
{
    public const int nMsgID = 196410;

    /// <summary>
    /// Not assigned by the constructor, so it starts as null until a caller sets it or Load fills
    /// it.
    /// </summary>
    public string cpaDeviceID;

    public WOOPAROOMT_SET_CPA_DEVICE_ID()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_SET_CPA_DEVICE_ID";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // A string's length depends on its content and encoding; GetLength, Save and Load all pass
        // "utf-8", and changing the encoding in only one of them would make the predicted size
        // disagree with the written bytes or garble the string on read.
        nLen += Translator.Serializer.GetStringLength(cpaDeviceID, "utf-8");

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Uses the same encoding name GetLength used, so the predicted length and the bytes
        // written refer to the same encoding.
        Translator.Serializer.SaveString(stream,cpaDeviceID, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_SET_CPA_DEVICE_ID.Load() - Invalid message identifier");
            }

        }

        // Replaces the field with the string decoded from the stream, using the encoding Save
        // used.
        cpaDeviceID = Translator.Serializer.LoadString(stream, "utf-8");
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

/// <summary>
/// Message whose body is a single byte field named mark.
/// </summary>
public sealed class WOOPAROOMT_NOTI_GACHA : IMessage
{
    public const int nMsgID = 55859386;

    public byte mark;

    public WOOPAROOMT_NOTI_GACHA()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_NOTI_GACHA";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // The body is just the one byte value, so the total is the identifier length, when
        // counted, plus GetByteLength(mark).
        nLen += Translator.Serializer.GetByteLength(mark);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // The byte is written through the serializer rather than with stream.Write directly, so
        // its layout matches what LoadByte expects.
        Translator.Serializer.SaveByte(stream,mark);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_NOTI_GACHA.Load() - Invalid message identifier");
            }

        }

        mark = Translator.Serializer.LoadByte(stream);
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

/// <summary>
/// Message with a ulong field followed by an int field.
/// </summary>
public sealed class WOOPAROOMT_REQ_GACHA : IMessage
{
    public const int nMsgID = 46130266;

    public ulong unRequestTime;
    public int type;

    public WOOPAROOMT_REQ_GACHA()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_GACHA";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Each field uses the length call for its own C# type; changing a field's type means
        // changing the matching Get, Save and Load calls together.
        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetIntLength(type);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Written in declaration order: unRequestTime first, then type.
        Translator.Serializer.SaveULong(stream,unRequestTime);
        Translator.Serializer.SaveInt(stream,type);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_REQ_GACHA.Load() - Invalid message identifier");
            }

        }

        // Reads the ulong before the int, matching the order in Save.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        type = Translator.Serializer.LoadInt(stream);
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

/// <summary>
/// Message with two scalar fields followed by four lists, each list carrying its own count on the
/// wire.
/// </summary>
public sealed class WOOPAROOMT_RES_GACHA : IMessage
{
    public const int nMsgID = 64209850;

    public uint unError;
    public int price;
    /// <summary>
    /// The lists are created with the object, so Save and GetLength can iterate them even before
    /// any data is added; Load clears and refills these same instances instead of replacing them.
    /// </summary>
    public List<byte> marks = new List<byte>();
    /// <summary>
    /// Nothing in this class ties the four lists to one another; each is written with its own
    /// count, and the code does not require equal lengths.
    /// </summary>
    public List<uint> prizes = new List<uint>();
    public List<float> rates = new List<float>();
    public List<uint> counts = new List<uint>();

    public WOOPAROOMT_RES_GACHA()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_GACHA";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetIntLength(price);
        //计算marks占用的字节数
        nLen += 4;

        // Each element adds its own serialized size, so the total grows with the number of
        // entries.
        foreach (byte it in marks)
        {
            nLen += Translator.Serializer.GetByteLength(it);
        }
        //计算prizes占用的字节数
        nLen += 4;

        foreach (uint it in prizes)
        {
            nLen += Translator.Serializer.GetUIntLength(it);
        }
        //计算rates占用的字节数
        nLen += 4;

        foreach (float it in rates)
        {
            // Floats are measured with GetFloatLength, which pairs with SaveFloat and LoadFloat
            // below.
            nLen += Translator.Serializer.GetFloatLength(it);
        }
        //计算counts占用的字节数
        nLen += 4;

        foreach (uint it in counts)
        {
            nLen += Translator.Serializer.GetUIntLength(it);
        }

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream,unError);
        // The scalars come before every list, and the lists follow in the fixed order marks,
        // prizes, rates, counts, which Load repeats.
        Translator.Serializer.SaveInt(stream,price);
        //保存vector的大小
        stream.Write((int)IPAddress.HostToNetworkOrder(marks.Count));
        foreach (byte it in marks)
        {
            Translator.Serializer.SaveByte(stream,it);
        }
        //保存vector的大小
        stream.Write((int)IPAddress.HostToNetworkOrder(prizes.Count));
        foreach (uint it in prizes)
        {
            Translator.Serializer.SaveUInt(stream,it);
        }
        //保存vector的大小
        stream.Write((int)IPAddress.HostToNetworkOrder(rates.Count));
        foreach (float it in rates)
        {
            Translator.Serializer.SaveFloat(stream,it);
        }
        //保存vector的大小
        stream.Write((int)IPAddress.HostToNetworkOrder(counts.Count));
        foreach (uint it in counts)
        {
            Translator.Serializer.SaveUInt(stream,it);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_RES_GACHA.Load() - Invalid message identifier");
            }

        }

        unError = Translator.Serializer.LoadUInt(stream);
        price = Translator.Serializer.LoadInt(stream);
        // Clearing first keeps a reused instance from appending new entries to those from an
        // earlier Load.
        marks.Clear();
        // The count is read as a big-endian int like the one Save wrote; a negative value makes
        // the loop run zero times and leaves the list empty.
        int marksCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        // Exactly marksCount elements are read, which positions the stream at the start of the
        // next list's count.
        for (int i = 0; i < marksCount; i++)
        {
            byte it= Translator.Serializer.LoadByte(stream);
            marks.Add(it);
        }
        // Same clear-then-read pattern as marks, for the uint list.
        prizes.Clear();
        int prizesCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < prizesCount; i++)
        {
            uint it= Translator.Serializer.LoadUInt(stream);
            prizes.Add(it);
        }
        // Same pattern for the float list; elements are read with LoadFloat to match SaveFloat.
        rates.Clear();
        int ratesCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < ratesCount; i++)
        {
            float it= Translator.Serializer.LoadFloat(stream);
            rates.Add(it);
        }
        // Last list; after this loop the stream sits right after this message's bytes.
        counts.Clear();
        int countsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < countsCount; i++)
        {
            uint it= Translator.Serializer.LoadUInt(stream);
            counts.Add(it);
        }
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

/// <summary>
/// Message with a ulong, an int and a uint, in that order.
/// </summary>
public sealed class WOOPAROOMT_REQ_GACHA_DRAW : IMessage
{
    public const int nMsgID = 139370618;

    public ulong unRequestTime;
    public int type;
    public uint count;

    public WOOPAROOMT_REQ_GACHA_DRAW()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_GACHA_DRAW";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Three fixed-size scalars; together with the optional identifier they make up the whole
        // length.
        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetIntLength(type);
        nLen += Translator.Serializer.GetUIntLength(count);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Write order unRequestTime, type, count; Load reads in the same order.
        Translator.Serializer.SaveULong(stream,unRequestTime);
        Translator.Serializer.SaveInt(stream,type);
        Translator.Serializer.SaveUInt(stream,count);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_REQ_GACHA_DRAW.Load() - Invalid message identifier");
            }

        }

        // Mirrors the Save order; swapping type and count here would read each field's bytes into
        // the other's field.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        type = Translator.Serializer.LoadInt(stream);
        count = Translator.Serializer.LoadUInt(stream);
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

/// <summary>
/// Message with an error code followed by two uint lists, laid out like the list part of the larger
/// gacha result above.
/// </summary>
public sealed class WOOPAROOMT_RES_GACHA_DRAW : IMessage
{
    public const int nMsgID = 175990154;

    public uint unError;
    /// <summary>
    /// Created with the object and refilled in place by Load; prizes and counts are independent
    /// lists with separate counts.
    /// </summary>
    public List<uint> prizes = new List<uint>();
    public List<uint> counts = new List<uint>();

    public WOOPAROOMT_RES_GACHA_DRAW()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_GACHA_DRAW";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetUIntLength(unError);
        //计算prizes占用的字节数
        nLen += 4;

        foreach (uint it in prizes)
        {
            nLen += Translator.Serializer.GetUIntLength(it);
        }
        //计算counts占用的字节数
        nLen += 4;

        foreach (uint it in counts)
        {
            nLen += Translator.Serializer.GetUIntLength(it);
        }

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream,unError);
        //保存vector的大小
        stream.Write((int)IPAddress.HostToNetworkOrder(prizes.Count));
        foreach (uint it in prizes)
        {
            Translator.Serializer.SaveUInt(stream,it);
        }
        //保存vector的大小
        stream.Write((int)IPAddress.HostToNetworkOrder(counts.Count));
        foreach (uint it in counts)
        {
            Translator.Serializer.SaveUInt(stream,it);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_RES_GACHA_DRAW.Load() - Invalid message identifier");
            }

        }

        unError = Translator.Serializer.LoadUInt(stream);
        // Cleared before reading so a reused instance doesn't keep older entries.
        prizes.Clear();
        // A negative count read here yields an empty list because the loop does not run.
        int prizesCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < prizesCount; i++)
        {
            uint it= Translator.Serializer.LoadUInt(stream);
            prizes.Add(it);
        }
        // Same pattern for the second list, read after all prizes elements so the stream position
        // lines up with Save.
        counts.Clear();
        int countsCount = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < countsCount; i++)
        {
            uint it= Translator.Serializer.LoadUInt(stream);
            counts.Add(it);
        }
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

/// <summary>
/// Message carrying a single ulong value.
/// </summary>
public sealed class WOOPAROOMT_SET_APP_INSTANCE_NO : IMessage
{
    public const int nMsgID = 165426810;

    public ulong appInstanceNo;

    public WOOPAROOMT_SET_APP_INSTANCE_NO()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_SET_APP_INSTANCE_NO";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // The body is just the ulong, so the total is its serialized length plus the identifier
        // when that is counted.
        nLen += Translator.Serializer.GetULongLength(appInstanceNo);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Only field written after the optional identifier.
        Translator.Serializer.SaveULong(stream,appInstanceNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_SET_APP_INSTANCE_NO.Load() - Invalid message identifier");
            }

        }

        appInstanceNo = Translator.Serializer.LoadULong(stream);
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

/// <summary>
/// Message with a ulong followed by a uint.
/// </summary>
public sealed class WOOPAROOMT_REQ_EVENT_STATUS : IMessage
{
    public const int nMsgID = 118009098;

    public ulong unRequestTime;
    public uint unEventNo;

    public WOOPAROOMT_REQ_EVENT_STATUS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_EVENT_STATUS";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Lengths follow declaration order, which Save and Load also follow.
        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetUIntLength(unEventNo);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // unRequestTime is written before unEventNo; Load reads them in the same order.
        Translator.Serializer.SaveULong(stream,unRequestTime);
        Translator.Serializer.SaveUInt(stream,unEventNo);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_REQ_EVENT_STATUS.Load() - Invalid message identifier");
            }

        }

        // Mirrors Save's field order.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        unEventNo = Translator.Serializer.LoadUInt(stream);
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

/// <summary>
/// Message with two uint fields, unError then unOn.
/// </summary>
public sealed class WOOPAROOMT_RES_EVENT_STATUS : IMessage
{
    public const int nMsgID = 191410650;

    public uint unError;
    public uint unOn;

    public WOOPAROOMT_RES_EVENT_STATUS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_EVENT_STATUS";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Two uints with no variable-length data, so the body size does not depend on field values
        // beyond what the serializer decides for uint.
        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetUIntLength(unOn);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Written in declaration order; Load reads them back the same way.
        Translator.Serializer.SaveUInt(stream,unError);
        Translator.Serializer.SaveUInt(stream,unOn);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_RES_EVENT_STATUS.Load() - Invalid message identifier");
            }

        }

        unError = Translator.Serializer.LoadUInt(stream);
        unOn = Translator.Serializer.LoadUInt(stream);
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

/// <summary>
/// Message with a ulong followed by three uints.
/// </summary>
public sealed class WOOPAROOMT_REQ_EVENT_OPERATION : IMessage
{
    public const int nMsgID = 177375386;

    public ulong unRequestTime;
    public uint unEventNo;
    public uint unOperation;
    public uint unData1;

    public WOOPAROOMT_REQ_EVENT_OPERATION()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_EVENT_OPERATION";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Four fixed scalars in declaration order; any added field must be counted here as well as
        // written in Save and read in Load at the same position.
        nLen += Translator.Serializer.GetULongLength(unRequestTime);
        nLen += Translator.Serializer.GetUIntLength(unEventNo);
        nLen += Translator.Serializer.GetUIntLength(unOperation);
        nLen += Translator.Serializer.GetUIntLength(unData1);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // Write order unRequestTime, unEventNo, unOperation, unData1.
        Translator.Serializer.SaveULong(stream,unRequestTime);
        Translator.Serializer.SaveUInt(stream,unEventNo);
        Translator.Serializer.SaveUInt(stream,unOperation);
        Translator.Serializer.SaveUInt(stream,unData1);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_REQ_EVENT_OPERATION.Load() - Invalid message identifier");
            }

        }

        // Reads the four fields in Save's order; the three uints have the same type, so a
        // reordering would go undetected and put values in the wrong fields.
        unRequestTime = Translator.Serializer.LoadULong(stream);
        unEventNo = Translator.Serializer.LoadUInt(stream);
        unOperation = Translator.Serializer.LoadUInt(stream);
        unData1 = Translator.Serializer.LoadUInt(stream);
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

/// <summary>
/// Message with two uint fields, unError then unData1.
/// </summary>
public sealed class WOOPAROOMT_RES_EVENT_OPERATION : IMessage
{
    public const int nMsgID = 80137994;

    public uint unError;
    public uint unData1;

    public WOOPAROOMT_RES_EVENT_OPERATION()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_EVENT_OPERATION";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Both fields are uint, so each uses GetUIntLength to match SaveUInt and LoadUInt.
        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetUIntLength(unData1);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // unError is written first, then unData1.
        Translator.Serializer.SaveUInt(stream,unError);
        Translator.Serializer.SaveUInt(stream,unData1);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_RES_EVENT_OPERATION.Load() - Invalid message identifier");
            }

        }

        // Reads the two uints in the order Save wrote them.
        unError = Translator.Serializer.LoadUInt(stream);
        unData1 = Translator.Serializer.LoadUInt(stream);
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

/// <summary>
/// Message with a ulong followed by a ushort, the only ushort field in these classes.
/// </summary>
public sealed class WOOPAROOMT_REQ_STAR2_GET_QUIZ : IMessage
{
    public const int nMsgID = 6163434;

    public ulong unRequestTime;
    public ushort unWooparooSerial;

    public WOOPAROOMT_REQ_STAR2_GET_QUIZ()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_STAR2_GET_QUIZ";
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
        // The ushort is measured with GetUShortLength; if the field's type changes, this call,
        // SaveUShort and LoadUShort must change with it.
        nLen += Translator.Serializer.GetUShortLength(unWooparooSerial);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream,unRequestTime);
        // Saved with SaveUShort after the ulong, matching the order in GetLength and Load.
        Translator.Serializer.SaveUShort(stream,unWooparooSerial);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_REQ_STAR2_GET_QUIZ.Load() - Invalid message identifier");
            }

        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
        // Read with LoadUShort to match SaveUShort; reading it as a wider type would take bytes
        // that belong to whatever follows.
        unWooparooSerial = Translator.Serializer.LoadUShort(stream);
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

/// <summary>
/// Message with two uint fields, unError then unQuizid.
/// </summary>
public sealed class WOOPAROOMT_RES_STAR2_GET_QUIZ : IMessage
{
    public const int nMsgID = 33427882;

    public uint unError;
    public uint unQuizid;

    public WOOPAROOMT_RES_STAR2_GET_QUIZ()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_STAR2_GET_QUIZ";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Two fixed uints; the body length is the same for any field values the serializer sizes
        // uniformly.
        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetUIntLength(unQuizid);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        // unError goes first, then unQuizid, the order Load expects.
        Translator.Serializer.SaveUInt(stream,unError);
        Translator.Serializer.SaveUInt(stream,unQuizid);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                //发生错了，抛出一个异常
                throw new XDRException("WOOPAROOMT_RES_STAR2_GET_QUIZ.Load() - Invalid message identifier");
            }

        }

        // Reads the fields in Save's order; after this the stream sits just past this message.
        unError = Translator.Serializer.LoadUInt(stream);
        unQuizid = Translator.Serializer.LoadUInt(stream);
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
