/*
 * Links a player's info record to its client GameObject. SendPacket reaches
 * RemoteClientScript.LG_SendPacket through Unity's SendMessage, which queues the packet for that
 * client's next flush.
 */
using UnityEngine;

public class RemotePlayer
{
    private GameObject remoteClientInstance;
    public RemotePlayerInfos Infos { get; private set; }
    public RemotePlayer(GameObject remoteClientInstance)
    {
        this.remoteClientInstance = remoteClientInstance;
        Infos = new RemotePlayerInfos();
    }
    public void SendPacket(Packet packet)
    {
        remoteClientInstance.SendMessage("LG_SendPacket", packet);
    }
}
