/*
 * Reads and writes one creature attribute row as an XDR message. It starts with a message-id
 * header in network byte order unless the sub-message flag is set, followed by key_tid and the
 * UTF-8 name.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// One creature attribute row.
/// </summary>
public sealed class Master_WooparooAttribute : IMessage
{
    public const int nMsgID = 130010330;
    private bool bSubMessageFlag;

    public uint key_tid;
    public string name;

    public Master_WooparooAttribute()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_WooparooAttribute";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(key_tid);
        // The name's length uses the same "utf-8" encoding name that Save and Load pass. This
        // keeps all three in step when a name holds non-ASCII characters.
        nLength += Serializer.GetStringLength(name, "utf-8");
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, key_tid);
        Serializer.SaveString(stream, name, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            // A different id throws XDRException and leaves key_tid and name as they were.
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_WooparooAttribute.Load() - Invalid message identifier");
            }
        }
        key_tid = Serializer.LoadUInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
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
