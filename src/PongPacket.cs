using System.IO;

/// <summary>
/// Client reply to the server's ping with no payload. ClientScript queues one for every PingPacket
/// it receives.
/// </summary>
public class PongPacket : Packet {

    public PongPacket()
    {
        
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.PONG;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        
    }
}
