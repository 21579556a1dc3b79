/*
 * Carries one chat message from client to server. Its text, sender and time are sent as three
 * length-prefixed strings.
 */
using System.IO;

public class GameChatMessageClientPacket : Packet {

    public GameChatMessage Message { get; private set; }

    public GameChatMessageClientPacket()
    {
    }

    public GameChatMessageClientPacket(GameChatMessage message)
    {
        Message = message;
    }


    public byte GetPacketID()
    {
        return ProtocoleClient.GAMECHAT_MESSAGE;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        // A fresh GameChatMessage is created before filling. The field order Message, Sender, Time
        // must match WriteOnStream exactly.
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
