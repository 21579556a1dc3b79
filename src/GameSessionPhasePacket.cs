/*
 * Announces a GamePhase with a float timer value. The phase travels as its enum name string and
 * the timer as a 4-byte single. Reading restores them in that order and throws from Enum.Parse on
 * an unrecognized phase name.
 */
using System;
using System.IO;

public class GameSessionPhasePacket : Packet
{
    public GamePhase Phase { get; private set; }
    public float Timer { get; private set; }
    public GameSessionPhasePacket()
    {

    }
    public GameSessionPhasePacket(GamePhase phase, float timer)
    {
        this.Phase = phase;
        this.Timer = timer;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_PHASE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        this.Phase = (GamePhase)Enum.Parse(typeof(GamePhase), reader.ReadString());
        this.Timer = reader.ReadSingle();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Phase.ToString());
        writer.Write(Timer);
    }
}
