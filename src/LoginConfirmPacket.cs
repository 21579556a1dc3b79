/*
 * Answers a login attempt with a success flag and an info string, written bool first and string
 * second. RemoteClientScript puts the accepted pseudo in Info on success and a refusal reason
 * otherwise.
 */
using System.IO;

public class LoginConfirmPacket : Packet
{
    public string Info { get; private set; }
    public bool Confirm { get; private set; }
    public LoginConfirmPacket()
    {

    }
    public LoginConfirmPacket(bool confirm, string info)
    {
        Confirm = confirm;
        Info = info;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.LOGIN_CONFIRM;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Confirm = reader.ReadBoolean();
        Info = reader.ReadString();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Confirm);
        writer.Write(Info);
    }
}
