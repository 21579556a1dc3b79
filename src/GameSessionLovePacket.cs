/*
 * Names two players in one packet, written and read as two length-prefixed strings in Player1,
 * Player2 order. That order is the only thing telling the receiver which name is which.
 */
using System.IO;

public class GameSessionLovePacket : Packet
{
    public string Player1 { get; private set; }
    public string Player2 { get; private set; }
    public GameSessionLovePacket()
    {
    }
    public GameSessionLovePacket(string player1, string player2)
    {
        this.Player1 = player1;
        this.Player2 = player2;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_LOVE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        this.Player1 = reader.ReadString();
        this.Player2 = reader.ReadString();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Player1);
        writer.Write(Player2);
    }
}
