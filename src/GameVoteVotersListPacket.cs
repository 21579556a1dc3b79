/*
 * Sends the voter names as a 32-bit count followed by that many length-prefixed strings. Reading
 * allocates an array of exactly that count and fills it in stream order, so an empty array
 * round-trips as a lone zero count.
 */
using System;
using System.IO;

public class GameVoteVotersListPacket : Packet
{
    public String[] Voters { get; private set; }
    public GameVoteVotersListPacket()
    {

    }
    public GameVoteVotersListPacket(string[] voters)
    {
        this.Voters = voters;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMEVOTE_LIST_VOTERS;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        int size = reader.ReadInt32();
        Voters = new String[size];
        for (int i = 0; i < size; i++)
        {
            Voters[i] = reader.ReadString();
        }
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Voters.Length);
        foreach (String s in Voters)
        {
            writer.Write(s);
        }
    }
}
