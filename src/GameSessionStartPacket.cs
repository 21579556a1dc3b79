/*
 * Sends a deck of roles as an Int32 count followed by each role's enum name as a string. For
 * example, [WEREWOLF, WITCH] is written as 2, "WEREWOLF", "WITCH". ReadFromStream rebuilds the
 * array with Enum.Parse, which throws on a name Role does not define.
 */
using System;
using System.IO;
public class GameSessionStartPacket : Packet
{

    public Role[] Deck { get; private set; }

    public GameSessionStartPacket()
    {
    }

    public GameSessionStartPacket(Role[] deck)
    {
        this.Deck = deck;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_START;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        int arraySize = reader.ReadInt32();

        Deck = new Role[arraySize];

        for (int i = 0; i < arraySize; i++)
        {
            Deck[i] = (Role)Enum.Parse(typeof(Role), reader.ReadString());
        }
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Deck.Length);

        foreach (Role role in Deck)
        {
            writer.Write(role.ToString());
        }
    }
}
