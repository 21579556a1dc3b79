/*
 * Serializes a map of player name to submitted value as a 32-bit count followed by key/value
 * string pairs. Writing walks Submits.Keys and looks up each value; reading builds a new
 * dictionary instead of reusing the old one.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class GameVoteSubmitListPacket : Packet
{
    public Dictionary<string, string> Submits { get; private set; }
    public GameVoteSubmitListPacket()
    {

    }
    public GameVoteSubmitListPacket(Dictionary<string, string> submits)
    {
        this.Submits = submits;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMEVOTE_LIST_SUBMIT;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Submits = new Dictionary<string, string>();
        int size = reader.ReadInt32();
        for (int i = 0; i < size; i++)
        {
            String playerName = reader.ReadString();
            // Indexer assignment lets a duplicate name overwrite its earlier value rather than
            // throw, so fewer entries than the count may remain.
            Submits[playerName] = reader.ReadString();
        }
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Submits.Count);
        foreach (String key in Submits.Keys)
        {
            writer.Write(key);
            writer.Write(Submits[key]);
        }
    }
}
