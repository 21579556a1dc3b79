/*
 * Client-side packet manager: it gives PacketManager the prefix for its log lines and the table
 * that maps each server packet ID to the class that decodes it. PacketManager fills the table
 * once, from its constructor, and later looks up each incoming frame's ID there. It then creates
 * an instance of the matching type and lets that instance read the payload. An ID that is not
 * listed here is logged as unknown and skipped, so each server packet the client must handle has
 * to be registered below.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System;
using UnityEngine;

public class ClientPacketManager : PacketManager
{
    /// <summary>
    /// The stream comes from the TcpClient that ClientScript opens. The base constructor wraps it
    /// in a reader and a writer and fills the registry before this body runs.
    /// </summary>
    public ClientPacketManager(NetworkStream stream) : base(stream)
    {
    }

    public override string LoggerPrefix()
    {
        // This text starts every log line and every exception message that PacketManager produces,
        // so client output can be told apart.
        return "Client side: ";
    }

    /// <summary>
    /// PacketManager's constructor calls this before the derived constructor body runs, so it must
    /// not rely on fields of this class. Dictionary.Add throws ArgumentException on a repeated key,
    /// so each ProtocoleServeur constant may appear only once. Each listed type needs a public
    /// parameterless constructor, because PacketManager creates it with Activator.CreateInstance
    /// before calling ReadFromStream.
    /// </summary>
    public override void RegisterInPackets(Dictionary<byte, Type> packetRegistry)
    {
        packetRegistry.Add(ProtocoleServeur.CONFLICT_VERSION, typeof(ConflictingVersionPacket));
        packetRegistry.Add(ProtocoleServeur.IDENTITY_REQUEST, typeof(IdentityRequestPacket));
        packetRegistry.Add(ProtocoleServeur.LOGIN_REQUEST, typeof(LoginRequestPacket));
        packetRegistry.Add(ProtocoleServeur.LOGIN_CONFIRM, typeof(LoginConfirmPacket));
        packetRegistry.Add(ProtocoleServeur.PING, typeof(PingPacket));
        packetRegistry.Add(ProtocoleServeur.CLOSE, typeof(ServerClosePacket));
        packetRegistry.Add(ProtocoleServeur.LIST_PLAYER, typeof(ListPlayerPacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_JOIN, typeof(GameSessionJoinPacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_READY_CHANGE, typeof(GameSessionReadyChangePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_STATE_CHANGE, typeof(GameSessionStateChangePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_ROLE, typeof(GameSessionRolePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_PHASE, typeof(GameSessionPhasePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_SURVIVORSNAME, typeof(GameSessionSurvivorsName));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_SWAPROLE, typeof(GameSessionSwapRolePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_LOVE, typeof(GameSessionLovePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_DIVINATION, typeof(GameSessionDivinationPacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_TIMERUPDATE, typeof(GameSessionTimerUpdatePacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_DEADSURVIVORS, typeof(GameSessionDeadSurvivorsPacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_PLAYERDISCONNECTED, typeof(GameSessionPlayerDisconnectedPacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_VICTORY, typeof(GameSessionVictoryPacket));
        packetRegistry.Add(ProtocoleServeur.GAMESESSION_WITCHPOTIONS, typeof(GameSessionWitchPotionsPacket));
        packetRegistry.Add(ProtocoleServeur.GAMEVOTE_LIST_VOTERS, typeof(GameVoteVotersListPacket));
        packetRegistry.Add(ProtocoleServeur.GAMEVOTE_LIST_OPTION, typeof(GameVoteOptionListPacket));
        packetRegistry.Add(ProtocoleServeur.GAMEVOTE_LIST_SUBMIT, typeof(GameVoteSubmitListPacket));
        packetRegistry.Add(ProtocoleServeur.GAMECHAT_MESSAGE, typeof(GameChatMessageServerPacket));
        packetRegistry.Add(ProtocoleServeur.GAMECHAT_LIST_MESSAGES, typeof(GameChatMessageListPacket));
    }
}
