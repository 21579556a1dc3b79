/*
 * Pairs a player name with that player's Role, written as the name string followed by the role's
 * enum name. Reading parses the name back with Enum.Parse, which throws if the received text
 * matches no Role member.
 */
using System;
using System.IO;

public class GameSessionDivinationPacket : Packet
{
    public String Player { get; private set; }
    public Role PlayerRole { get; private set; }
    public GameSessionDivinationPacket()
    {

    }
    public GameSessionDivinationPacket(string player, Role playerRole)
    {
        this.Player = player;
        this.PlayerRole = playerRole;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_DIVINATION;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Player = reader.ReadString();
        PlayerRole = (Role)Enum.Parse(typeof(Role), reader.ReadString());
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Player);
        writer.Write(PlayerRole.ToString());
    }
}
