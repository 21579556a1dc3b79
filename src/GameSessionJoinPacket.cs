/*
 * Snapshot of session state: a playing flag, two float timers and the current GamePhase. They go
 * out as a bool, two 4-byte singles and the phase's enum name. ReadFromStream consumes them in
 * exactly that order, so reordering either method misreads every field after the change.
 */
using System;
using System.IO;

public class GameSessionJoinPacket : Packet
{
    public bool Playing { get; private set; }
    public float TimerLeft { get; private set; }
    public float TimerEndTime { get; private set; }
    public GamePhase Phase { get; private set; }
    public GameSessionJoinPacket()
    {

    }
    public GameSessionJoinPacket(bool playing, float timerLeft, float timerEndTime, GamePhase phase)
    {
        this.Playing = playing;
        this.TimerLeft = timerLeft;
        this.TimerEndTime = timerEndTime;
        this.Phase = phase;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_JOIN;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        this.Playing = reader.ReadBoolean();
        this.TimerLeft = reader.ReadSingle();
        this.TimerEndTime = reader.ReadSingle();
        this.Phase = (GamePhase)Enum.Parse(typeof(GamePhase), reader.ReadString());
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Playing);
        writer.Write(TimerLeft);
        writer.Write(TimerEndTime);
        writer.Write(Phase.ToString());
    }
}
