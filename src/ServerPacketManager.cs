/*
 * Server-side PacketManager over one client's NetworkStream. It supplies a log prefix and
 * registers the packet types for incoming IDs, keyed by the ProtocoleClient constants.
 * RemoteClientScript then branches on the concrete type of each packet returned by UpdateReceiver,
 * so a type must be registered here before any handler can see it.
 */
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
        // Dictionary.Add throws on a repeated key, so two ProtocoleClient constants sharing a
        // value would fail here at registration instead of one type replacing the other.
        packetRegistry.Add(ProtocoleClient.VERSION_CHECK, typeof(VersionCheckPacket));
        packetRegistry.Add(ProtocoleClient.IDENTITY_RESPONSE, typeof(IdentityResponsePacket));
        packetRegistry.Add(ProtocoleClient.LOGIN_RESPONSE, typeof(LoginResponsePacket));
        packetRegistry.Add(ProtocoleClient.PONG, typeof(PongPacket));
        packetRegistry.Add(ProtocoleClient.DECONNEXION, typeof(DeconnexionPacket));
        packetRegistry.Add(ProtocoleClient.PLAYERS_INFOS_REQUEST, typeof(PlayerInfosRequest));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_START, typeof(GameSessionStartPacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_START, typeof(GameSessionStartResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_THIEF, typeof(GameSessionThiefResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_CUPIDON, typeof(GameSessionCupidonResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_FORTUNETELLER, typeof(GameSessionFortunetellerResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_WITCH, typeof(GameSessionWitchResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_DEAD, typeof(GameSessionDeadResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMESESSION_RESPONSE_END, typeof(GameSessionEndResponsePacket));
        packetRegistry.Add(ProtocoleClient.GAMEVOTE_BALLOT, typeof(GameVoteBallotPacket));
        packetRegistry.Add(ProtocoleClient.GAMECHAT_MESSAGE, typeof(GameChatMessageClientPacket));
    }
}
