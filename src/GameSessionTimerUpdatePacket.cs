/*
 * Holds one float timer value, serialized as a 4-byte single and restored with ReadSingle; no
 * other data travels with it.
 */
using System.IO;

public class GameSessionTimerUpdatePacket : Packet
{
    public float Timer { get; private set; }
    public GameSessionTimerUpdatePacket()
    {

    }
    public GameSessionTimerUpdatePacket(float timer)
    {
        this.Timer = timer;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_TIMERUPDATE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Timer = reader.ReadSingle();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Timer);
    }
}
