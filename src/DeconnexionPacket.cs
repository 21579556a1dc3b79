/*
 * Client packet with an empty payload; the frame is only its DECONNEXION ID and a zero length.
 */
using System.IO;

public class DeconnexionPacket : Packet
{
    public byte GetPacketID()
    {
        return ProtocoleClient.DECONNEXION;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        
    }
}
