/*
 * Reads and writes one magic pot row as an XDR message. Unless the sub-message flag is set, it
 * starts with a message-id header in network byte order, followed by key_tid and sendCapacity. The
 * length, save and load methods list the fields in one shared order, and that order must stay
 * matched.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// One magic pot row: how many gems a day the pot of this serial number can send.
/// </summary>
public sealed class Master_MagicPot : IMessage
{
    public const int nMsgID = 130010298;
    private bool bSubMessageFlag;

    public uint key_tid;
    public uint sendCapacity;

    public Master_MagicPot()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_MagicPot";
    }

    public override int GetLength()
    {
        int nLength = 0;
        // The header's length counts only when Save writes it, which keeps GetLength equal to what
        // Save writes.
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(key_tid);
        nLength += Serializer.GetUIntLength(sendCapacity);
        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        }
        Serializer.SaveUInt(stream, key_tid);
        Serializer.SaveUInt(stream, sendCapacity);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The id is read as a 32-bit int and turned back to host order before the comparison.
            // A mismatch throws XDRException.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_MagicPot.Load() - Invalid message identifier");
            }
        }
        key_tid = Serializer.LoadUInt(stream);
        sendCapacity = Serializer.LoadUInt(stream);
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
