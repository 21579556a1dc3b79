/*
 * Serves one connected client. Each frame, Update polls the socket through ServerPacketManager,
 * reacts to at most one received packet and flushes the outgoing queue. The handshake runs version
 * check, identity request, then login request and confirmation; later packets go to the session,
 * vote and chat systems. The Pinger shares the same queue, and its timeout tears the client down.
 * LG_BindServer and LG_BindConnexion must both run before Update does anything.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

public class RemoteClientScript : MonoBehaviour
{
    private Server serverInstance;
    private RemotePlayer playerInstance;
    private TcpClient connexion;
    private ServerPacketManager manager;
    private Pinger pinger;
    /// <summary>
    /// Outgoing packets, filled by the handlers below, by Pinger and by LG_SendPacket, and drained
    /// by manager.UpdateSender.
    /// </summary>
    private Queue<Packet> messages = new Queue<Packet>();
    private void Update()
    {
        // connexion stays null until LG_BindConnexion runs, so a freshly spawned object stays
        // idle.
        if (connexion != null)
        {
            // The ping cycle advances before reading, so a timed-out client is dropped this frame
            // instead of handling more packets.
            pinger.UpdateTimer();
            if (pinger.Timeout == false)
            {
                try
                {
                    // UpdateReceiver returns a single packet or null, so at most one packet is
                    // handled per Update.
                    Packet receivedPacket = manager.UpdateReceiver(connexion.Available);
                    if (receivedPacket != null)
                    {
                        // A matching version moves the handshake on to the identity step; a
                        // mismatch replies with the server's own version instead.
                        if (receivedPacket is VersionCheckPacket)
                        {
                            VersionCheckPacket versionCheckPacket = (VersionCheckPacket)receivedPacket;
                            if (versionCheckPacket.Version == Application.version)
                            {
                                messages.Enqueue(new IdentityRequestPacket());
                            }
                            else
                            {
                                messages.Enqueue(new ConflictingVersionPacket(Application.version, "https://downloads.example/game"));
                            }
                        }
                        if (receivedPacket is IdentityResponsePacket)
                        {
                            IdentityResponsePacket packet = (IdentityResponsePacket)receivedPacket;
                            // A client whose identity equals the server Guid's string becomes
                            // host, and the host flag later gates GameSessionStartPacket.
                            playerInstance.Infos.Identity = packet.Guid;
                            if (packet.Guid == serverInstance.Guid.ToString())
                                playerInstance.Infos.Hote = true;
                            messages.Enqueue(new LoginRequestPacket(serverInstance.Password != ""));

                        }
                        if (receivedPacket is LoginResponsePacket)
                        {
                            LoginResponsePacket packet = (LoginResponsePacket)receivedPacket;
                            // A null Password accepts any submitted password; otherwise the
                            // submitted one must match exactly.
                            if (serverInstance.Password == null || (serverInstance.Password != null && serverInstance.Password == packet.Password))
                            {
                                // Pseudo checks run in order: at least 4 characters, then a
                                // case-insensitive substring filter, then uniqueness through
                                // GetPlayer. For example, a 3-character pseudo is refused before
                                // the other checks run.
                                if (packet.Pseudo.Length >= 4)
                                {
                                    if (packet.Pseudo.ToLower().Contains("bite") == false)
                                    {
                                        if (serverInstance.GetPlayer(packet.Pseudo) == null)
                                        {
                                            playerInstance.Infos.Pseudo = packet.Pseudo;
                                            // ConnectPlayer broadcasts the updated player list
                                            // through LG_SendPacket into this same queue, so the
                                            // list packet goes out ahead of this client's
                                            // confirmation.
                                            serverInstance.ConnectPlayer(playerInstance);
                                            messages.Enqueue(new LoginConfirmPacket(true, packet.Pseudo));
                                        }
                                        else
                                        {
                                            messages.Enqueue(new LoginConfirmPacket(false, "Pseudo déja utilisé par un autre joueur."));
                                        }
                                    }
                                    else
                                        messages.Enqueue(new LoginConfirmPacket(false, "La tienne est trop courte"));
                                }
                                else
                                {
                                    messages.Enqueue(new LoginConfirmPacket(false, "Pseudo trop court."));
                                }
                            }
                            else
                            {
                                messages.Enqueue(new LoginConfirmPacket(false, "Mauvais mot de passe, retente ta chance."));
                            }
                        }
                        if (receivedPacket is DeconnexionPacket)
                        {
                            // The player leaves the server's roster before the socket closes and
                            // the object is destroyed.
                            serverInstance.DisconnectPlayer(playerInstance);
                            connexion.Close();
                            Destroy(gameObject);
                        }
                        if (receivedPacket is PongPacket)
                        {
                            // Stores the round trip in milliseconds, as measured by the Pinger.
                            playerInstance.Infos.Ping = pinger.PongPacketReceived();
                        }
                        if (receivedPacket is PlayerInfosRequest)
                        {
                            messages.Enqueue(new ListPlayerPacket(serverInstance.GetAllPlayerInfos().ToArray()));
                        }
                        if (receivedPacket is GameSessionStartPacket)
                        {
                            // Only the host may start a game; a start request from any other
                            // client is ignored.
                            if(playerInstance.Infos.Hote)
                            {
                                GameSessionStartPacket packet = (GameSessionStartPacket)receivedPacket;
                                serverInstance.GameSession.StartPlayingState(packet.Deck);
                            }
                        }
                        if (receivedPacket is GameSessionResponsePacket)
                        {
                            serverInstance.GameSession.AddResponse(playerInstance, (GameSessionResponsePacket) receivedPacket);
                        }
                        if(receivedPacket is GameVoteBallotPacket)
                        {
                            serverInstance.GameVote.SubmitBallot(playerInstance, (GameVoteBallotPacket) receivedPacket);
                        }
                        if(receivedPacket is GameChatMessageClientPacket)
                        {
                            serverInstance.GameChat.SendMessage(playerInstance, ((GameChatMessageClientPacket)receivedPacket).Message);
                        }
                    }
                    // Runs every frame whether or not a packet arrived, so queued broadcasts and
                    // pings go out without waiting for input.
                    manager.UpdateSender(messages);
                }
                catch (Exception e)
                {
                    // Any exception from reading, handling or sending is logged and swallowed, so
                    // the client stays bound and Update tries again next frame.
                    Debug.Log("Server side error: " + e.Message);
                }
            }
            else
            {
                // Ping-timeout path: same teardown as a disconnect packet, logging an empty pseudo
                // as an unknown player.
                Debug.Log("Connexion perdu: " + (playerInstance.Infos.Pseudo != "" ? playerInstance.Infos.Pseudo : "Unknow player"));
                serverInstance.DisconnectPlayer(playerInstance);
                connexion.Close();
                Destroy(gameObject);
            }
        }
    }
    public void LG_BindServer(Server server)
    {
        serverInstance = server;
    }
    public void LG_BindConnexion(TcpClient connexion)
    {
        this.connexion = connexion;
        // The manager, pinger and player are created here. The Pinger queues its first ping at
        // once, so that ping goes out on the first Update flush.
        manager = new ServerPacketManager(connexion.GetStream());
        this.pinger = new Pinger(messages);
        playerInstance = new RemotePlayer(this.gameObject);
    }
    public void LG_SendPacket(Packet packet)
    {
        // Entry point for RemotePlayer.SendPacket through SendMessage; the packet goes out on the
        // next UpdateSender call.
        messages.Enqueue(packet);
    }
    public void LG_CloseServeur()
    {
        // Sends directly through the manager rather than the queue, since the object is destroyed
        // immediately and the queue would never be flushed.
        manager.SendPacket(new ServerClosePacket());
        connexion.Close();
        Destroy(gameObject);
    }
}
