/*
 * Serializes a friend-list response made of a uint error code, three lists of
 * WOOPAROOMT_FRIEND_INFO_CANVAS objects, a single ulong mentor and two lists of ulong values. Each
 * list is written as a big-endian 4-byte count followed by its entries. GetLength, Save and Load
 * visit the fields in the same order: error, gameMateList, friendList, receivedGameMateProposals,
 * mentor, mentee, sentGameMateProposals. The nested friend-info entries are always switched to
 * sub-message mode before they are sized, written or read, so only the outer message has an ID
 * header.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;

namespace XDR.game {

/// <summary>
/// The player's friend list: best friends, friends, the best-friend proposals received and sent, the
/// mentor and the mentees.
/// </summary>
public sealed class WOOPAROOMT_RES_FRIEND_LIST_CANVAS : IMessage
{
    public const int nMsgID = 130030250;

    public uint unError;
    /// <summary>
    /// Each entry is a nested object, and its sub-message flag stays set to true after any
    /// GetLength, Save or Load.
    /// </summary>
    public List<WOOPAROOMT_FRIEND_INFO_CANVAS> gameMateList = new List<WOOPAROOMT_FRIEND_INFO_CANVAS>();
    public List<WOOPAROOMT_FRIEND_INFO_CANVAS> friendList = new List<WOOPAROOMT_FRIEND_INFO_CANVAS>();
    public List<WOOPAROOMT_FRIEND_INFO_CANVAS> receivedGameMateProposals = new List<WOOPAROOMT_FRIEND_INFO_CANVAS>();
    /// <summary>
    /// This is a single ulong, not a list, and it sits between the object lists and the ulong lists
    /// in the stream.
    /// </summary>
    public ulong mentor;
    public List<ulong> mentee = new List<ulong>();
    public List<ulong> sentGameMateProposals = new List<ulong>();

    public WOOPAROOMT_RES_FRIEND_LIST_CANVAS()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "WOOPAROOMT_RES_FRIEND_LIST_CANVAS";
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
        // Four bytes for each list count, matching the int that Save writes before the entries;
        // this method adds five such counts, so an empty message with the flag set still spends 20
        // bytes on counts.
        nLen += 4;
        foreach (WOOPAROOMT_FRIEND_INFO_CANVAS it in gameMateList)
        {
            // Sizing goes through the nested objects, so the total depends on their contents and
            // must be computed again after any entry changes.
            it.SetSubMessageFlag(true);
            nLen += it.GetLength();
        }
        nLen += 4;
        foreach (WOOPAROOMT_FRIEND_INFO_CANVAS it in friendList)
        {
            it.SetSubMessageFlag(true);
            nLen += it.GetLength();
        }
        nLen += 4;
        foreach (WOOPAROOMT_FRIEND_INFO_CANVAS it in receivedGameMateProposals)
        {
            it.SetSubMessageFlag(true);
            nLen += it.GetLength();
        }
        // The mentor is counted between the third list and the mentee list, matching where Save
        // writes it.
        nLen += Translator.Serializer.GetULongLength(mentor);
        nLen += 4;
        foreach (ulong it in mentee)
        {
            nLen += Translator.Serializer.GetULongLength(it);
        }
        nLen += 4;
        foreach (ulong it in sentGameMateProposals)
        {
            nLen += Translator.Serializer.GetULongLength(it);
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
        // The counts go out in network byte order; for example, two best friends and no friends
        // give count 2 and two nested saves, then count 0 and nothing more for friendList.
        stream.Write((int)IPAddress.HostToNetworkOrder(gameMateList.Count));
        foreach (WOOPAROOMT_FRIEND_INFO_CANVAS it in gameMateList)
        {
            it.SetSubMessageFlag(true);
            it.Save(stream);
        }
        stream.Write((int)IPAddress.HostToNetworkOrder(friendList.Count));
        foreach (WOOPAROOMT_FRIEND_INFO_CANVAS it in friendList)
        {
            it.SetSubMessageFlag(true);
            it.Save(stream);
        }
        stream.Write((int)IPAddress.HostToNetworkOrder(receivedGameMateProposals.Count));
        foreach (WOOPAROOMT_FRIEND_INFO_CANVAS it in receivedGameMateProposals)
        {
            it.SetSubMessageFlag(true);
            it.Save(stream);
        }
        // This is written after receivedGameMateProposals and before the mentee count; moving it
        // would misalign every later field for the reader.
        Translator.Serializer.SaveULong(stream, mentor);
        stream.Write((int)IPAddress.HostToNetworkOrder(mentee.Count));
        foreach (ulong it in mentee)
        {
            Translator.Serializer.SaveULong(stream, it);
        }
        stream.Write((int)IPAddress.HostToNetworkOrder(sentGameMateProposals.Count));
        foreach (ulong it in sentGameMateProposals)
        {
            Translator.Serializer.SaveULong(stream, it);
        }
    }

    public override void Load(BinaryReader stream)
    {
        if (!bSubMessageFlag)
        {
            int msgID = (int)IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (msgID != nMsgID)
            {
                throw new XDRException("WOOPAROOMT_RES_FRIEND_LIST_CANVAS.Load() - Invalid message identifier");
            }
        }

        unError = Translator.Serializer.LoadUInt(stream);
        // Each list is cleared just before it is refilled; if a read fails midway, the lists
        // already processed hold new data while the later ones keep their old contents.
        gameMateList.Clear();
        // The count is converted back from network order, and a zero or negative value leaves the
        // list empty.
        int gameMateListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < gameMateListCount; i++)
        {
            // Each entry is a new object in sub-message mode, so it reads only its own fields and
            // no ID.
            WOOPAROOMT_FRIEND_INFO_CANVAS it = new WOOPAROOMT_FRIEND_INFO_CANVAS();
            it.SetSubMessageFlag(true);
            it.Load(stream);
            gameMateList.Add(it);
        }
        friendList.Clear();
        int friendListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < friendListCount; i++)
        {
            WOOPAROOMT_FRIEND_INFO_CANVAS it = new WOOPAROOMT_FRIEND_INFO_CANVAS();
            it.SetSubMessageFlag(true);
            it.Load(stream);
            friendList.Add(it);
        }
        receivedGameMateProposals.Clear();
        int receivedGameMateProposalsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < receivedGameMateProposalsCount; i++)
        {
            WOOPAROOMT_FRIEND_INFO_CANVAS it = new WOOPAROOMT_FRIEND_INFO_CANVAS();
            it.SetSubMessageFlag(true);
            it.Load(stream);
            receivedGameMateProposals.Add(it);
        }
        // This is read in the same slot Save uses; if the stream was written with a different
        // field order, this read and all later reads take the wrong bytes.
        mentor = Translator.Serializer.LoadULong(stream);
        mentee.Clear();
        int menteeCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < menteeCount; i++)
        {
            mentee.Add(Translator.Serializer.LoadULong(stream));
        }
        sentGameMateProposals.Clear();
        // This is the last field, so after this loop the reader sits just past the end of the
        // message.
        int sentGameMateProposalsCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for (int i = 0; i < sentGameMateProposalsCount; i++)
        {
            sentGameMateProposals.Add(Translator.Serializer.LoadULong(stream));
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
