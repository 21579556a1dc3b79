/*
 * Sends an array of player names as a 32-bit count followed by that many length-prefixed strings.
 * Reading allocates an array of exactly the count, so a count of zero yields an empty array and a
 * negative count makes the allocation throw.
 */
using System;
using System.IO;

public class GameSessionSurvivorsName : Packet
{
    public String[] PlayerNames { get; private set; }
    public GameSessionSurvivorsName()
    {

    }
    public GameSessionSurvivorsName(string[] playerNames)
    {
        this.PlayerNames = playerNames;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_SURVIVORSNAME;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        int size = reader.ReadInt32();
        PlayerNames = new String[size];
        for (int i = 0; i < size; i++)
        {
            PlayerNames[i] = reader.ReadString();
        }
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(PlayerNames.Length);
        foreach (String s in PlayerNames)
        {
            writer.Write(s);
        }
    }
}
