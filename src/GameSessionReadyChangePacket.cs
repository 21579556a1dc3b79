/*
 * Carries a single ready flag, which BinaryWriter encodes as one byte and ReadBoolean reads back.
 * Write and read are declared in the opposite order but handle the same lone field.
 */
using System.IO;

public class GameSessionReadyChangePacket : Packet
{
    public bool Ready { get; private set; }
    public GameSessionReadyChangePacket()
    {

    }
    public GameSessionReadyChangePacket(bool ready)
    {
        Ready = ready;
    }

    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_READY_CHANGE;
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Ready);
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Ready = reader.ReadBoolean();
    }
}
