/*
 * Serializes a response with a uint error code and a nested WOOPAROOMT_REWARD_INFO, laid out like
 * the other invite-history response but under its own message ID. GetLength, Save and Load each
 * switch the reward into sub-message mode before delegating, so the reward is written and read
 * without a header ID.
 */
using System.IO;
using System.Net;
using XDR;

namespace XDR.game {

/// <summary>
/// The reward for inviting a contact.
/// </summary>
public sealed class WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS : IMessage
{
    /// <summary>
    /// This differs from the other invite-history response's ID, so when headers are present, Load
    /// for one message rejects bytes produced by the other.
    /// </summary>
    public const int nMsgID = 130030314;

    public uint unError;
    public WOOPAROOMT_REWARD_INFO reward = new WOOPAROOMT_REWARD_INFO();

    public WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS";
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
        reward.SetSubMessageFlag(true);
        nLen += reward.GetLength();

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream, unError);
        // The flag is forced on here however the reward was built, which keeps its layout the same
        // as in GetLength and Load.
        reward.SetSubMessageFlag(true);
        reward.Save(stream);
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_RES_ADD_INVITE_GAME_HISTORY_CANVAS.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
        // Each load builds a new reward object, so references to the old reward are not updated.
        reward = new WOOPAROOMT_REWARD_INFO();
        reward.SetSubMessageFlag(true);
        reward.Load(stream);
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
