/*
 * Client response for the witch phase carrying two player names. KilledPlayer is written first and
 * RevivedPlayer second, and ReadFromStream reads them in that same order.
 * BinaryWriter.Write(string) throws ArgumentNullException on null, so both values must be set
 * before the packet is sent.
 */
using System;
using System.IO;
public class GameSessionWitchResponsePacket : Packet, GameSessionResponsePacket
{

    public String KilledPlayer { get; private set; }
    public String RevivedPlayer { get; private set; }

    public GameSessionWitchResponsePacket()
    {
    }

    public GameSessionWitchResponsePacket(String killedPlayer, String revivedPlayer)
    {
        this.KilledPlayer = killedPlayer;
        this.RevivedPlayer = revivedPlayer;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.GAMESESSION_RESPONSE_WITCH;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        KilledPlayer = reader.ReadString();
        RevivedPlayer = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(KilledPlayer);
        writer.Write(RevivedPlayer);
    }
}
