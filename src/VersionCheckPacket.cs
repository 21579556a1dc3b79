/*
 * First packet the client queues, carrying Application.version as a length-prefixed string. The
 * server may answer with ConflictingVersionPacket.
 */
using System;
using System.IO;

public class VersionCheckPacket : Packet{

    public string Version { get; private set; }

    public VersionCheckPacket() { }

    public VersionCheckPacket(string version)
    {
        this.Version = version;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.VERSION_CHECK;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        Version = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Version);
    }
}
