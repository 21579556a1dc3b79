/*
 * Carries a single playing flag as one boolean byte. The parameterless constructor leaves it false
 * until ReadFromStream fills it from the stream.
 */
using System.IO;

public class GameSessionStateChangePacket : Packet
{
    public bool Playing { get; private set; }
    public GameSessionStateChangePacket()
    {

    }
    public GameSessionStateChangePacket(bool playing)
    {
        this.Playing = playing;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_STATE_CHANGE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        this.Playing = reader.ReadBoolean();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Playing);
    }
}
