/*
 * Reads and writes one roopa jar row as an XDR message. It starts with a message-id header in
 * network byte order unless the sub-message flag is set, followed by key_tid and max as unsigned
 * ints.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// One roopa jar row: how much dung the jar of this serial number holds.
/// </summary>
public sealed class Master_RoopaJar : IMessage
{
    public const int nMsgID = 130010282;
    private bool bSubMessageFlag;

    public uint key_tid;
    public uint max;

    public Master_RoopaJar()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_RoopaJar";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(key_tid);
        // Each field's length comes from the Serializer, so it matches what SaveUInt writes for
        // that field.
        nLength += Serializer.GetUIntLength(max);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // HostToNetworkOrder makes the 32-bit id big-endian on every platform, and Load
            // reverses it with NetworkToHostOrder.
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, key_tid);
        Serializer.SaveUInt(stream, max);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_RoopaJar.Load() - Invalid message identifier");
            }
        }
        // The fields are read in the order Save writes them, with key_tid before max.
        key_tid = Serializer.LoadUInt(stream);
        max = Serializer.LoadUInt(stream);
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
