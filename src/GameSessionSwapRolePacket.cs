/*
 * Carries a pair of Role values, From then To, each written as its enum member name.
 * ReadFromStream parses them back in the same order, so swapping the two writes would invert the
 * roles on the receiving side without any error.
 */
using System;
using System.IO;

public class GameSessionSwapRolePacket : Packet
{
    public Role From { get; private set; }
    public Role To { get; private set; }
    public GameSessionSwapRolePacket()
    {

    }
    public GameSessionSwapRolePacket(Role from, Role to)
    {
        From = from;
        To = to;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_SWAPROLE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        From = (Role)Enum.Parse(typeof(Role), reader.ReadString());
        To = (Role)Enum.Parse(typeof(Role), reader.ReadString());
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(From.ToString());
        writer.Write(To.ToString());
    }
}
