/*
 * Client login answer carrying pseudo and password as two length-prefixed strings, pseudo first.
 * Reading and writing use the same order.
 */
using System.IO;
public class LoginResponsePacket : Packet {

    public string Pseudo { get; private set; }
    public string Password { get; private set; }

    public LoginResponsePacket()
    {
    }

    public LoginResponsePacket(string pseudo, string password)
    {
        this.Pseudo = pseudo;
        this.Password = password;
    }

    public byte GetPacketID()
    {
        return ProtocoleClient.LOGIN_RESPONSE;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        Pseudo = reader.ReadString();
        Password = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Pseudo);
        writer.Write(Password);
    }
}
