/*
 * Wraps one WOOPAROOMT_FRIEND_SOCIAL_INFO under its own message id. GetLength, Save and Load each
 * put the inner object in sub-message mode before using it. Its fields therefore follow this id
 * directly, with no second id between.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// One entry of a social info list.
/// </summary>
public sealed class WOOPAROOMT_FRIEND_SOCIAL_INFO_3 : IMessage
{
    public const int nMsgID = 130030042;

    public WOOPAROOMT_FRIEND_SOCIAL_INFO info = new WOOPAROOMT_FRIEND_SOCIAL_INFO();

    public WOOPAROOMT_FRIEND_SOCIAL_INFO_3()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_FRIEND_SOCIAL_INFO_3";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        // Setting the flag here too means a length taken before Save still leaves out the inner
        // id, so the two methods agree.
        info.SetSubMessageFlag(true);
        nLen += info.GetLength();

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        info.SetSubMessageFlag(true);
        info.Save(stream);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_FRIEND_SOCIAL_INFO_3.Load() - Invalid message identifier");
            }
        }

        // A new inner object replaces the old one, so an object a caller took from info before
        // Load keeps its old values and is not filled from this stream.
        info = new WOOPAROOMT_FRIEND_SOCIAL_INFO();
        info.SetSubMessageFlag(true);
        info.Load(stream);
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
