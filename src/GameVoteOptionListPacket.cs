/*
 * Sends the vote options as a 32-bit count followed by each option as a length-prefixed string.
 */
using System;
using System.IO;

public class GameVoteOptionListPacket : Packet
{
    public String[] Options { get; private set; }
    public String[] Voters { get; private set; }
    public GameVoteOptionListPacket()
    {

    }
    public GameVoteOptionListPacket(string[] options)
    {
        this.Options = options;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMEVOTE_LIST_OPTION;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        int size = reader.ReadInt32();
        // The array is sized from the count before any string is read, so a count of zero gives an
        // empty array and a negative count throws here.
        Options = new String[size];
        for (int i = 0; i < size; i++)
        {
            Options[i] = reader.ReadString();
        }
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Options.Length);
        foreach (String s in Options)
        {
            writer.Write(s);
        }
    }
}
