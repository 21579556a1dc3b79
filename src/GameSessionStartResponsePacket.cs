/*
 * Payload-free client packet; only its ID, GAMESESSION_RESPONSE_START, carries meaning. Reading
 * and writing do nothing.
 */
using System.IO;
public class GameSessionStartResponsePacket : Packet, GameSessionResponsePacket
{

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_START;
    }

    public void ReadFromStream(BinaryReader reader)
    {
    }

    public void WriteOnStream(BinaryWriter writer)
    {
    }
}
