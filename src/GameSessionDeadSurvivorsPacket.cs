/*
 * Sends a map from player pseudo to death details: a 32-bit count, then for each entry the pseudo
 * and the Role and DeathReason enum names as strings. Enums travel by name, so both sides need
 * matching member names, and Enum.Parse throws on an unknown one.
 */
using System;
using System.Collections.Generic;
using System.IO;

public class GameSessionDeadSurvivorsPacket : Packet
{
    public Dictionary<string, DeadInfos> DeadSurvivors { get; private set; }
    public GameSessionDeadSurvivorsPacket()
    {

    }
    public GameSessionDeadSurvivorsPacket(Dictionary<string, DeadInfos> deadSurvivors)
    {
        this.DeadSurvivors = deadSurvivors;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_DEADSURVIVORS;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        DeadSurvivors = new Dictionary<string, DeadInfos>();
        int size = reader.ReadInt32();
        for (int i = 0; i < size; i++)
        {
            String pseudo = reader.ReadString();
            Role role = (Role)Enum.Parse(typeof(Role), reader.ReadString());
            DeathReason reason = (DeathReason)Enum.Parse(typeof(DeathReason), reader.ReadString());
            // Indexer assignment lets a repeated pseudo overwrite the earlier entry instead of
            // throwing, so the dictionary can end up smaller than the count read.
            DeadSurvivors[pseudo] = new DeadInfos(role, reason);
        }
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(DeadSurvivors.Count);
        foreach (String pseudo in DeadSurvivors.Keys)
        {
            writer.Write(pseudo);
            writer.Write(DeadSurvivors[pseudo].Role.ToString());
            writer.Write(DeadSurvivors[pseudo].Reason.ToString());
        }
    }
}
