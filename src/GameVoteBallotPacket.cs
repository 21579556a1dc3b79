/*
 * Client vote that carries the chosen option as one length-prefixed string. The parameterless
 * constructor leaves ChoosedOption unset until ReadFromStream fills it.
 */
using System.IO;

public class GameVoteBallotPacket : Packet {
    public string ChoosedOption { get; private set; }

    public GameVoteBallotPacket()
    {
    }

    public GameVoteBallotPacket(string option)
    {
        this.ChoosedOption = option;
    }


    public byte GetPacketID()
    {
        return ProtocoleClient.GAMEVOTE_BALLOT;
    }

    public void ReadFromStream(BinaryReader reader)
    {
        ChoosedOption = reader.ReadString();
    }

    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(ChoosedOption);
    }
}
