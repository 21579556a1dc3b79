/*
 * Client response naming the player chosen in the thief phase. The name is one length-prefixed
 * string, written and read in the same way.
 */
using System.IO;
public class GameSessionThiefResponsePacket : Packet, GameSessionResponsePacket
{

    public string Player { get; private set; }

    public GameSessionThiefResponsePacket()
    {
    }

    public GameSessionThiefResponsePacket(string player)
    {
        this.Player = player;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_THIEF;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        Player = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Player);
    }
}
