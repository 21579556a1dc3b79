/*
 * Carries no payload: both stream methods do nothing, so GetPacketID alone sets this packet apart.
 */
using System.IO;

public class IdentityRequestPacket : Packet
{
    public byte GetPacketID()
    {
        return ProtocoleServeur.IDENTITY_REQUEST;
    }
    public void ReadFromStream(BinaryReader reader)
    {

    }
    public void WriteOnStream(BinaryWriter writer)
    {

    }
}
