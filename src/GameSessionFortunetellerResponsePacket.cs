/*
 * Client response naming the one player chosen in the fortune-teller phase. The name is a single
 * length-prefixed string, read and written symmetrically. The parameterless constructor leaves it
 * unset until ReadFromStream runs.
 */
using System.IO;
public class GameSessionFortunetellerResponsePacket : Packet, GameSessionResponsePacket
{

    public string Player { get; private set; }

    public GameSessionFortunetellerResponsePacket()
    {
    }

    public GameSessionFortunetellerResponsePacket(string player)
    {
        this.Player = player;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_FORTUNETELLER;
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
