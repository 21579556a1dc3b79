/*
 * Wraps one Role value, sent as its enum member name rather than its number. The receiver decodes
 * it with Enum.Parse, so both ends need matching Role member names.
 */
using System;
using System.IO;

public class GameSessionRolePacket : Packet
{
    public Role Role { get; private set; }
    public GameSessionRolePacket()
    {
    }
    public GameSessionRolePacket(Role role)
    {
        this.Role = role;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_ROLE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        this.Role = (Role)Enum.Parse(typeof(Role), reader.ReadString());
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(this.Role.ToString());
    }
}
