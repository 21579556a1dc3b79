/*
 * Carries one chat message as three length-prefixed strings in the order text, sender, time.
 * ReadFromStream allocates a new GameChatMessage and fills it in that order, so writer and reader
 * must agree on the sequence.
 */
using System.IO;

public class GameChatMessageServerPacket : Packet
{
    public GameChatMessage Message { get; private set; }
    public GameChatMessageServerPacket()
    {
    }
    public GameChatMessageServerPacket(GameChatMessage message)
    {
        this.Message = message;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMECHAT_MESSAGE;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        Message = new GameChatMessage();
        Message.Message = reader.ReadString();
        Message.Sender = reader.ReadString();
        Message.Time = reader.ReadString();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Message.Message);
        writer.Write(Message.Sender);
        writer.Write(Message.Time);
    }
}
