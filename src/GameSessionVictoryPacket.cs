/*
 * Transports a single message string, length-prefixed by BinaryWriter, which ReadFromStream
 * restores unchanged into Message.
 */
using System;
using System.IO;

public class GameSessionVictoryPacket : Packet
{
    public String Message { get; private set; }
    public GameSessionVictoryPacket()
    {

    }
    public GameSessionVictoryPacket(string message)
    {
        this.Message = message;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_VICTORY;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Message = reader.ReadString();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Message);
    }
}
