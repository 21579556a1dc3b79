/*
 * Serializes the player roster: a 32-bit count, then for each player the host flag, pseudo and
 * ping as bool, string and single. ReadFromStream fills a local array and assigns Players only
 * after every entry has parsed, so a read that throws midway leaves the previous Players value in
 * place.
 */
using System.IO;

public class ListPlayerPacket : Packet
{
    public RemotePlayerInfos[] Players { get; private set; }
    public ListPlayerPacket()
    {

    }
    public ListPlayerPacket(RemotePlayerInfos[] players)
    {
        Players = players;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.LIST_PLAYER;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        var size = reader.ReadInt32();
        RemotePlayerInfos[] resultPlayers = new RemotePlayerInfos[size];
        for (int i = 0; i < size; i++)
        {
            resultPlayers[i] = new RemotePlayerInfos();
            resultPlayers[i].Hote = reader.ReadBoolean();
            resultPlayers[i].Pseudo = reader.ReadString();
            resultPlayers[i].Ping = reader.ReadSingle();
        }
        Players = resultPlayers;
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(Players.Length);
        for (int i = 0; i < Players.Length; i++)
        {
            writer.Write(Players[i].Hote);
            writer.Write(Players[i].Pseudo);
            writer.Write(Players[i].Ping);
        }
    }
}
