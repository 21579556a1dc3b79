using System.IO;

/// <summary>
/// Payload-free client packet identified only by PLAYERS_INFOS_REQUEST; both stream methods do
/// nothing.
/// </summary>
public class PlayerInfosRequest : Packet
{
    public byte GetPacketID()
    {
        return ProtocoleClient.PLAYERS_INFOS_REQUEST;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        
    }
}
