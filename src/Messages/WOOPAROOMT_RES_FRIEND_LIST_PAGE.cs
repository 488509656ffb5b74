/*
 * Carries one page of the friend list between client and server as a binary message. GetLength,
 * Save and Load walk the same fields in the same order: the message id unless the sub-message flag
 * is set, the error code, the total count, then each list as a big-endian int count followed by
 * its entries. Every entry is switched to sub-message mode before it is measured, written or read,
 * so entries carry no id of their own. A change to the field order must be made in all three
 * methods together.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

namespace XDR.game {

/// <summary>
/// One page of a player's friends, best friends first, with the count of them all.
/// </summary>
public sealed class WOOPAROOMT_RES_FRIEND_LIST_PAGE : IMessage
{
    /// <summary>
    /// Written first, in network byte order, when the message stands alone; Load rejects a packet
    /// that starts with any other value.
    /// </summary>
    public const int nMsgID = 38078922;

    public uint unError;
    public uint unTotalGameFriendCount;
    public List<WOOPAROOMT_FRIEND_INFO> gameMateList = new List<WOOPAROOMT_FRIEND_INFO>();
    public List<WOOPAROOMT_FRIEND_INFO> friendList = new List<WOOPAROOMT_FRIEND_INFO>();

    public WOOPAROOMT_RES_FRIEND_LIST_PAGE()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_FRIEND_LIST_PAGE";
    }

    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int nLen = 0;
        // A message nested inside another one omits its id, so the id's length is counted only for
        // a standalone message.
        if (!bSubMessageFlag)
        {
            nLen += Translator.Serializer.GetIntLength(nMsgID);
        }

        nLen += Translator.Serializer.GetUIntLength(unError);
        nLen += Translator.Serializer.GetUIntLength(unTotalGameFriendCount);
        // These are the four bytes of the int count that Save writes ahead of the gameMateList
        // entries.
        nLen += 4;
        foreach (WOOPAROOMT_FRIEND_INFO it in gameMateList)
        {
            // Set before measuring so that the entry's length leaves out its own id, the same way
            // Save writes it.
            it.SetSubMessageFlag(true);
            nLen += it.GetLength();
        }
        nLen += 4;
        foreach (WOOPAROOMT_FRIEND_INFO it in friendList)
        {
            it.SetSubMessageFlag(true);
            nLen += it.GetLength();
        }

        return nLen;
    }

    public override void Save(BinaryWriter stream)
    {
        if (!bSubMessageFlag)
        {
            stream.Write((int)IPAddress.HostToNetworkOrder(nMsgID));
        }

        Translator.Serializer.SaveUInt(stream, unError);
        Translator.Serializer.SaveUInt(stream, unTotalGameFriendCount);
        // BinaryWriter writes an int as four bytes, and the host-to-network swap makes them
        // big-endian, which Load undoes with NetworkToHostOrder.
        stream.Write((int)IPAddress.HostToNetworkOrder(gameMateList.Count));
        foreach (WOOPAROOMT_FRIEND_INFO it in gameMateList)
        {
            it.SetSubMessageFlag(true);
            it.Save(stream);
        }
        stream.Write((int)IPAddress.HostToNetworkOrder(friendList.Count));
        foreach (WOOPAROOMT_FRIEND_INFO it in friendList)
        {
            it.SetSubMessageFlag(true);
            it.Save(stream);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            // The id is read and checked before any field is assigned, so a packet of another type
            // throws XDRException and leaves this instance unchanged.
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_RES_FRIEND_LIST_PAGE.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
        unTotalGameFriendCount = Translator.Serializer.LoadUInt(stream);
        // Clearing first means a reused instance holds only the loaded entries, not old ones plus
        // new; a count of zero or less leaves the list empty.
        gameMateList.Clear();
        int gameMateListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < gameMateListCount; i++)
        {
            WOOPAROOMT_FRIEND_INFO it = new WOOPAROOMT_FRIEND_INFO();
            // The entries were saved without ids, so each one is loaded in sub-message mode to
            // match how Save wrote it.
            it.SetSubMessageFlag(true);
            it.Load(stream);
            gameMateList.Add(it);
        }
        friendList.Clear();
        int friendListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < friendListCount; i++)
        {
            WOOPAROOMT_FRIEND_INFO it = new WOOPAROOMT_FRIEND_INFO();
            it.SetSubMessageFlag(true);
            it.Load(stream);
            friendList.Add(it);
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
}
