/*
 * Payload-free client packet; only its ID, GAMESESSION_RESPONSE_DEAD, carries meaning. Reading and
 * writing do nothing.
 */
using System.IO;
public class GameSessionDeadResponsePacket : Packet, GameSessionResponsePacket
{

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_DEAD;
    }

    public void ReadFromStream(BinaryReader reader)
    {
    }

    public void WriteOnStream(BinaryWriter writer)
    {
    }
}
