/*
 * Payload-free notice that LG_CloseServeur sends just before closing the socket; its stream
 * methods write and read nothing.
 */
using System.IO;

public class ServerClosePacket : Packet
{
    public byte GetPacketID()
    {
        return ProtocoleServeur.CLOSE;
    }
    public void ReadFromStream(BinaryReader reader)
    {

    }
    public void WriteOnStream(BinaryWriter writer)
    {

    }
}
