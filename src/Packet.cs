/*
 * Packet contract: write to and read from a binary stream, and report a one-byte identifier.
 */
using System.IO;

public interface Packet
{
    void WriteOnStream(BinaryWriter writer);
    void ReadFromStream(BinaryReader reader);
    byte GetPacketID();
}
