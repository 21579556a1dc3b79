/*
 * Payload-free client packet; only its ID, GAMESESSION_RESPONSE_END, carries meaning. Reading and
 * writing do nothing.
 */
using System.IO;
public class GameSessionEndResponsePacket : Packet, GameSessionResponsePacket
{

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_END;
    }

    public void ReadFromStream(BinaryReader reader)
    {
    }

    public void WriteOnStream(BinaryWriter writer)
    {
    }
}
