/*
 * Answer to the server's identity request, carrying the client's GUID as text. ClientScript queues
 * it with guid.ToString() as soon as an IdentityRequestPacket is decoded.
 */
using System;
using System.IO;

/**
 * Identity reponse packet is a response to the identity request packet.
 */
public class IdentityResponsePacket : Packet
{

    public string Guid { get; private set; }

    public IdentityResponsePacket()
    {
    }

    public IdentityResponsePacket(string guid)
    {
        this.Guid = guid;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.IDENTITY_RESPONSE;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        Guid = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(this.Guid);
    }
}
