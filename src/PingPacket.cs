/*
 * Payload-free packet whose stream methods read and write nothing. Pinger enqueues one at
 * construction and another after each answered cycle.
 */
using System.IO;

public class PingPacket : Packet
{
    public PingPacket()
    {

    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.PING;
    }
    public void ReadFromStream(BinaryReader reader)
    {

    }
    public void WriteOnStream(BinaryWriter writer)
    {

    }
}
