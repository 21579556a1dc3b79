using System;
using System.Collections.Generic;
using System.Net.Sockets;

public class ServerPacketManager : PacketManager
{
    public ServerPacketManager(NetworkStream stream) : base(stream)
    {
    }
    public override string LoggerPrefix()
    {
        return "Server side: ";
    }
    public override void RegisterInPackets(Dictionary<byte, Type> packetRegistry)
    {
        packetRegistry.Add(0, typeof(VersionCheckPacket));
        packetRegistry.Add(1, typeof(IdentityResponsePacket));
        packetRegistry.Add(2, typeof(LoginResponsePacket));
        packetRegistry.Add(255, typeof(PongPacket));
        packetRegistry.Add(254, typeof(DeconnexionPacket));
        packetRegistry.Add(3, typeof(PlayerInfosRequest));
        packetRegistry.Add(4, typeof(GameSessionStartPacket));
        packetRegistry.Add(5, typeof(GameSessionStartResponsePacket));
        packetRegistry.Add(6, typeof(GameSessionThiefResponsePacket));
        packetRegistry.Add(7, typeof(GameSessionCupidonResponsePacket));
        packetRegistry.Add(8, typeof(GameSessionFortunetellerResponsePacket));
        packetRegistry.Add(9, typeof(GameSessionWitchResponsePacket));
        packetRegistry.Add(10, typeof(GameSessionDeadResponsePacket));
        packetRegistry.Add(11, typeof(GameSessionEndResponsePacket));
        packetRegistry.Add(13, typeof(GameVoteBallotPacket));
        packetRegistry.Add(12, typeof(GameChatMessageClientPacket));
    }
}
