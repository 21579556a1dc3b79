/*
 * Serializes a list of chat messages. The writer emits the count as a 32-bit integer, then each
 * message's text, sender and time as length-prefixed strings. The reader rebuilds the list in that
 * same order, so both methods must keep identical field order.
 */
using System.Collections.Generic;
using System.IO;

public class GameChatMessageListPacket : Packet
{
    public List<GameChatMessage> Messages { get; private set; }
    public GameChatMessageListPacket()
    {
    }
    public GameChatMessageListPacket(List<GameChatMessage> messages)
    {
        this.Messages = messages;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMECHAT_LIST_MESSAGES;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        int length = reader.ReadInt32();
        // A fresh list replaces any earlier one, so reading into the same instance twice does not
        // append.
        Messages = new List<GameChatMessage>();
        for (int i = 0; i < length; i++)
        {
            GameChatMessage message = new GameChatMessage();
            message.Message = reader.ReadString();
            message.Sender = reader.ReadString();
            message.Time = reader.ReadString();
            Messages.Add(message);
        }
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Messages.Count);
        foreach (GameChatMessage message in Messages)
        {
            writer.Write(message.Message);
            writer.Write(message.Sender);
            writer.Write(message.Time);
        }
    }
}
