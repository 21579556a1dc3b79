/*
 * Reports a departed player's name and Role: the name first as a length-prefixed string, then the
 * role as its enum name. ReadFromStream mirrors that order; if Enum.Parse throws, PlayerName is
 * already set but PlayerRole keeps its previous value.
 */
using System;
using System.IO;

public class GameSessionPlayerDisconnectedPacket : Packet
{
    public String PlayerName { get; private set; }
    public Role PlayerRole { get; private set; }
    public GameSessionPlayerDisconnectedPacket()
    {

    }
    public GameSessionPlayerDisconnectedPacket(string playerName, Role playerRole)
    {
        this.PlayerName = playerName;
        this.PlayerRole = playerRole;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_PLAYERDISCONNECTED;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        PlayerName = reader.ReadString();
        PlayerRole = (Role)Enum.Parse(typeof(Role), reader.ReadString());
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(PlayerName);
        writer.Write(PlayerRole.ToString());
    }
}
