/*
 * Reports two potion flags, RevivePotion and KillPotion, as two boolean bytes. ReadFromStream
 * reads them in the order WriteOnStream writes them, RevivePotion first, so that order alone
 * decides which flag is which.
 */
using System.IO;

public class GameSessionWitchPotionsPacket : Packet
{
    public bool RevivePotion { get; private set; }
    public bool KillPotion { get; private set; }
    public GameSessionWitchPotionsPacket()
    {

    }
    public GameSessionWitchPotionsPacket(bool revivePotion, bool killPotion)
    {
        RevivePotion = revivePotion;
        KillPotion = killPotion;
    }
    public byte GetPacketID()
    {
        return ProtocoleServeur.GAMESESSION_WITCHPOTIONS;
    }
    public void ReadFromStream(BinaryReader reader)
    {
        RevivePotion = reader.ReadBoolean();
        KillPotion = reader.ReadBoolean();
    }
    public void WriteOnStream(BinaryWriter writer)
    {
        writer.Write(RevivePotion);
        writer.Write(KillPotion);
    }
}
