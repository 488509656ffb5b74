/*
 * Sends only a request time after the optional message id, so its body is a single unsigned long.
 * Load checks the id and throws XDRException on any other before reading the time.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// Asks for the player's friend list.
/// </summary>
public sealed class WOOPAROOMT_REQ_FRIEND_LIST_CANVAS : IMessage
{
    public const int nMsgID = 130030234;

    public ulong unRequestTime;

    public WOOPAROOMT_REQ_FRIEND_LIST_CANVAS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_REQ_FRIEND_LIST_CANVAS";
    }

    /// <summary>
    /// Also read by GetLength, so set it before taking the length to keep the count matching Save.
    /// </summary>
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // With the flag false, the length is the id's size plus the time's size; with it true, the
        // length is the time's size alone.
        nLen += Translator.Serializer.GetULongLength(unRequestTime);

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            // Written with BinaryWriter after HostToNetworkOrder, so the four id bytes go out
            // big-endian.
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveULong(stream, unRequestTime);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_REQ_FRIEND_LIST_CANVAS.Load() - Invalid message identifier");
            }
        }

        unRequestTime = Translator.Serializer.LoadULong(stream);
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
