/*
 * Client response naming the two players chosen in the cupid phase. It writes Player1 then Player2
 * as length-prefixed strings, and ReadFromStream reads them back in the same order. The class also
 * implements GameSessionResponsePacket.
 */
using System.IO;
public class GameSessionCupidonResponsePacket : Packet, GameSessionResponsePacket
{

    public string Player1 { get; private set; }
    public string Player2 { get; private set; }

    public GameSessionCupidonResponsePacket()
    {
    }

    public GameSessionCupidonResponsePacket(string player1, string player2)
    {
        this.Player1 = player1;
        this.Player2 = player2;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_CUPIDON;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        Player1 = reader.ReadString();
        Player2 = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Player1);
        writer.Write(Player2);
    }
}
