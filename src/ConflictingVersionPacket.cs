/*
 * Sent by the server when it refuses the client's version. It carries the server's version and a
 * second string, Telechargement, which ClientScript passes to the version error screen. Both are
 * BinaryWriter length-prefixed strings.
 */
using System.IO;

/**
 * Packet informant le client qu'il peut pas rejoindre le serveur a cause de sa version.
 */
public class ConflictingVersionPacket : Packet
{

    public string ServerVersion { get; private set; }
    public string Telechargement { get; private set; }

    public ConflictingVersionPacket()
    {
    }

    public ConflictingVersionPacket(string serverVersion, string telechargement)
    {
        this.Telechargement = telechargement;
        this.ServerVersion = serverVersion;
    }

    public byte GetPacketID()
    {
        return ProtocoleServeur.CONFLICT_VERSION;
    }

    /// <summary>
    /// This reads in the same order that WriteOnStream and the server write: ServerVersion first,
    /// then Telechargement.
    /// </summary>
    public void ReadFromStream(BinaryReader reader)
    {
        ServerVersion = reader.ReadString();
        Telechargement = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(ServerVersion);
        writer.Write(Telechargement);
    }
}
