/*
 * Reads and writes one coupon row as an XDR message. The row is an optional message-id header in
 * network byte order, then key_tid, name and resourcePath in that order. GetLength, Save and Load
 * walk the same fields in the same order, so a field added to one must be added to all three, or
 * every later read drifts out of step.
 */
using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// One coupon row; key_tid is the coupon type (MasterData.COUPON_TYPE).
/// </summary>
public sealed class Master_Coupon : IMessage
{
    public const int nMsgID = 226007322;
    /// <summary>
    /// When true, GetLength, Save and Load all leave out the id header. It starts false.
    /// </summary>
    private bool bSubMessageFlag;

    public uint key_tid;
    public string name;
    public string resourcePath;

    public Master_Coupon()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "Master_Coupon";
    }

    public override int GetLength()
    {
        int nLength = 0;
        if (!bSubMessageFlag)
        {
            nLength += Serializer.GetIntLength(nMsgID);
        }
        nLength += Serializer.GetUIntLength(key_tid);
        nLength += Serializer.GetStringLength(name, "utf-8");
        nLength += Serializer.GetStringLength(resourcePath, "utf-8");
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
        Serializer.SaveString(stream, resourcePath, "utf-8");
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // An id that does not match throws before any field is read, so a stream holding
            // another message type leaves this row unchanged.
            int nMsg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsg != nMsgID)
            {
                throw new XDRException("Master_Coupon.Load() - Invalid message identifier");
            }
        }
        key_tid = Serializer.LoadUInt(stream);
        name = Serializer.LoadString(stream, "utf-8");
        resourcePath = Serializer.LoadString(stream, "utf-8");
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
