/*
 * Tells the client whether a password is needed, as one boolean byte. RemoteClientScript sends it
 * after the identity response, with the flag derived from Server.Password.
 */
using System.IO;

public class LoginRequestPacket : Packet
{
    public bool NeedPassword { get; private set; }
    public LoginRequestPacket()
    {

    }
    public LoginRequestPacket(bool needPassword)
    {
        NeedPassword = needPassword;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.LOGIN_REQUEST;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        NeedPassword = reader.ReadBoolean();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(NeedPassword);
    }
}
