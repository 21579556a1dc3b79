/*
 * MonoBehaviour that runs the client end of the game protocol. LG_Client_StartConnexion opens the
 * TCP connection through a NetworkTask and queues a version check. Each frame, Update waits for
 * that task, advances the ping timer and decodes at most one incoming packet. It turns that packet
 * into changes to ServerInfos and into SendMessage calls to the GUI, timer and day/night handlers
 * on the same GameObject, then flushes the outgoing queue. Outbound packets go through messages,
 * except DeconnexionPacket, which is written at once. Fatal cases show an error screen, raise
 * LG_Game_RaiseError and destroy this component.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using System;


/**
 * Coeur du protocole réseau du client.
 *
 * Contient le démarage de connection et la methode d'update permettant de recevoir et envoyer
 * des messages.
 */
public class ClientScript : MonoBehaviour {
    /// <summary>
    /// An empty string means no preset. When the server asks for a password and this is not empty,
    /// the login screen is built from this value instead of asking the user.
    /// </summary>
    private String PasswordPreset = "";

    /// <summary>
    /// Copied from the connection parameters. Its string form is sent back in
    /// IdentityResponsePacket when the server sends an IdentityRequestPacket.
    /// </summary>
    private Guid guid;

    /// <summary>
    /// Assigned inside the connection task, so it stays null until that task has run. Update
    /// touches it only after the task reports Success.
    /// </summary>
    private TcpClient connexion;

    /// <summary>
    /// Created together with connexion inside the connection task. LG_Client_Stop treats null here
    /// as "never connected" and skips sending the disconnect.
    /// </summary>
    private ClientPacketManager manager;

    /// <summary>
    /// Outgoing queue, public so other scripts can add packets. Packets enqueued before the
    /// connection is up, such as the first VersionCheckPacket, wait here. Update sends them in
    /// order once the task succeeds and the ping timer has not expired.
    /// </summary>
    public Queue<Packet> messages = new Queue<Packet>();

    /// <summary>
    /// Update advances this every frame and ends the session when it reports Timeout. Each
    /// PingPacket from the server is reported to it.
    /// </summary>
    private Ponger ponger = new Ponger();

    /// <summary>
    /// Stays null until LG_Client_StartConnexion runs, and Update does nothing while it is null.
    /// Its Done, Success and Message decide whether Update reads packets or shows the connection
    /// error.
    /// </summary>
    private NetworkTask connexionTask;

    /// <summary>
    /// Session state built up from server packets: pseudo, player list, role, phase, votes, chat
    /// and so on. The same object is handed to each GUI screen created below. It is recreated on
    /// each call to LG_Client_StartConnexion.
    /// </summary>
    private RemoteServerInfos ServerInfos;

    public void LG_Client_SetPressetPasword(String password)
    {
        PasswordPreset = password;
    }

    /**
     * Attend le message du client pour démarer une connection avec le serveur.
     */
    public void LG_Client_StartConnexion(GameParameters.ConnexionParam infos) {

        // The GUID must be stored before the connection starts, because the server's identity
        // request can arrive on the first frames after connecting.
        this.guid = infos.guid;
        ServerInfos = new RemoteServerInfos();


        // TcpClient(host, port) connects while it is being constructed, and the manager is created
        // only after that succeeds. If this throws, Update later shows connexionTask.Message as
        // the error.
        connexionTask = new NetworkTask(() =>
        {
            connexion = new TcpClient(infos.adresse, infos.port);
            manager = new ClientPacketManager(connexion.GetStream());

        });
        connexionTask.Start();
        // This is queued right away but sent only by the first Update that finds the task
        // successful, so it is the first packet on the wire.
        messages.Enqueue(new VersionCheckPacket(Application.version));
    }


    /**
     * Envoi du sever close pour déconecter le client
     */
    public void LG_Client_Stop()
    {
        // Manager is null if the connection never completed, and then there is nothing to notify
        // or close; the component is still destroyed.
        if (manager != null)
        {
            // The packet is sent directly rather than queued, because the queue is flushed only in
            // Update and the socket is closed on the next line.
            manager.SendPacket(new DeconnexionPacket());
            connexion.Close();
        }
        // Destroy(this) removes only this component; the GameObject and its other scripts stay.
        Destroy(this);
    }
    
    /**
     * Envoi un packet au serveur.
     */
    public void LG_Client_SendPacket(Packet packet)
    {
        // The packet is written by the next Update that runs with a live connection and no ping
        // timeout. It is never written from this call.
        messages.Enqueue(packet);
    }

    /**
     * Fonction d'update du client, cette fonction va permettre d'update les queues
     * de messages en lecture et écriture.
     */
    void Update () {
        // Nothing happens before LG_Client_StartConnexion. After that, each frame falls into one
        // of three cases: task still running, task failed, or connected.
        if(connexionTask != null)
        { 
            if(connexionTask.Done)
            {
                if(connexionTask.Success)
                {
                    // The timer moves on every frame, even when nothing arrives, so silence from
                    // the server eventually triggers the timeout branch below.
                    ponger.UpdateTimer();
                    if (!ponger.Timeout)
                    {
                        try
                        {
                            // TcpClient.Available is the number of bytes ready on the socket.
                            // UpdateReceiver returns a packet only when a whole frame has been
                            // read, so on most frames this is null and only the send step runs.
                            Packet received = manager.UpdateReceiver(connexion.Available);

                            if (received != null)
                            {
                                // A version conflict is fatal. The screen shows the server's
                                // version and the Telechargement value, then the client says
                                // goodbye, closes and removes itself.
                                if (received is ConflictingVersionPacket)
                                {
                                    ConflictingVersionPacket VersionPacket = received as ConflictingVersionPacket;

                                    // SendMessage calls the named method on every MonoBehaviour
                                    // attached to this GameObject. This is how this script reaches
                                    // the GUI, timer and day/night code.
                                    gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreurVersion(VersionPacket.ServerVersion, VersionPacket.Telechargement));
                                    gameObject.SendMessage("LG_Game_RaiseError");
                                    manager.SendPacket(new DeconnexionPacket());
                                    connexion.Close();
                                    // Unity's Destroy takes effect at the end of the frame, so the
                                    // rest of this Update still runs.
                                    Destroy(this);
                                }

                                if (received is IdentityRequestPacket)
                                {
                                    // The reply is queued and goes out at the end of this same
                                    // Update through UpdateSender.
                                    messages.Enqueue(new IdentityResponsePacket(guid.ToString()));
                                }

                                if (received is LoginRequestPacket)
                                {
                                    // There are three outcomes. If a password is needed and a
                                    // preset exists, the login screen is filled with the preset.
                                    // If a password is needed and there is no preset,
                                    // GUIGameLogin(true) is shown. If no password is needed,
                                    // GUIGameLogin(false) is shown.
                                    if (((LoginRequestPacket)received).NeedPassword)
                                    {
                                        if (PasswordPreset != "")
                                        {
                                            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameLogin(PasswordPreset));
                                        }else
                                        {
                                            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameLogin(true));
                                        }
                                    }
                                    else
                                    {
                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameLogin(false));
                                    }
                                }
                                if (received is LoginConfirmPacket)
                                {
                                    LoginConfirmPacket resultat = received as LoginConfirmPacket;

                                    // Info holds two different things: on success it is the pseudo
                                    // the server accepted, and on refusal it is the error text
                                    // shown to the user.
                                    if (resultat.Confirm)
                                    {
                                        ServerInfos.Pseudo = resultat.Info;
                                    }
                                    else
                                    {
                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreur(resultat.Info));
                                        gameObject.SendMessage("LG_Game_RaiseError");
                                        manager.SendPacket(new DeconnexionPacket());
                                        connexion.Close();
                                        Destroy(this);
                                    }
                                }
                                // No DeconnexionPacket is sent here; the server has already ended
                                // the connection. The running timer is stopped before the error is
                                // raised.
                                if (received is ServerClosePacket)
                                {
                                    gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreur("Le serveur à mis fin a la connexion."));
                                    gameObject.SendMessage("LG_Stop_Timer");
                                    gameObject.SendMessage("LG_Game_RaiseError");
                                    connexion.Close();
                                    Destroy(this);
                                }
                                if (received is PingPacket)
                                {
                                    // The ping timer is told about the ping, and the pong is
                                    // queued so it leaves at the end of this frame.
                                    ponger.PingPacketReceived();
                                    messages.Enqueue(new PongPacket());
                                }
                                if (received is ListPlayerPacket)
                                {
                                    ListPlayerPacket Lista = received as ListPlayerPacket;

                                    // The player list is replaced in full, not merged, so each
                                    // ListPlayerPacket must carry the complete list.
                                    ServerInfos.Players.Clear();
                                    ServerInfos.Players.AddRange(Lista.Players);
                                }
                                if (received is GameSessionJoinPacket)
                                {
                                    GameSessionJoinPacket GS = received as GameSessionJoinPacket;

                                    // Joining while a game is in progress is refused. Role and
                                    // phase are recorded, then the same teardown as for a failed
                                    // login follows.
                                    if (GS.Playing)
                                    {
                                        ServerInfos.GameSessionRole = Role.NONE;
                                        ServerInfos.GameSessionPhase = GS.Phase;

                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreur("Une partie est actuelement en cours."));
                                        gameObject.SendMessage("LG_Game_RaiseError");
                                        manager.SendPacket(new DeconnexionPacket());
                                        connexion.Close();
                                        Destroy(this);
                                    }
                                    else
                                    {
                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameWaitingSession(ServerInfos));
                                    }


                                }
                                if (received is GameSessionReadyChangePacket)
                                {
                                    GameSessionReadyChangePacket GR = received as GameSessionReadyChangePacket;

                                    // The ready flag is always stored, but the waiting screen is
                                    // rebuilt only when the flag becomes false.
                                    ServerInfos.GameSessionReady = GR.Ready;


                                    if (!GR.Ready)
                                    {
                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameWaitingSession(ServerInfos));
                                    }
                                }
                                if (received is GameSessionStateChangePacket)
                                {


                                    GameSessionStateChangePacket GStc = received as GameSessionStateChangePacket;

                                    // Playing true shows the loading screen. Playing false returns
                                    // to the waiting room and gives day/night control back to
                                    // automatic mode.
                                    if (GStc.Playing)
                                    {
                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameLoading());
                                    }
                                    else
                                    {
                                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameWaitingSession(ServerInfos));
                                        gameObject.SendMessage("LG_DayNight_Auto");
                                    }
                                }
                                if (received is GameSessionRolePacket)
                                {
                                    GameSessionRolePacket GSr = received as GameSessionRolePacket;

                                    // The stored role decides which screen each role-based phase
                                    // below opens. It must therefore arrive before the phase
                                    // packet that relies on it.
                                    ServerInfos.GameSessionRole = GSr.Role;

                                }
                                if (received is GameSessionSurvivorsName)
                                {
                                    GameSessionSurvivorsName GSn = received as GameSessionSurvivorsName;

                                    // The name list is replaced in full by the array the server
                                    // sent.
                                    ServerInfos.GameSessionSurvivorsName = GSn.PlayerNames;
                                }
                                if (received is GameSessionPhasePacket)
                                {
                                    GameSessionPhasePacket GSp = received as GameSessionPhasePacket;

                                    // Every phase change restarts the countdown with the packet's
                                    // Timer value before the screen is chosen.
                                    gameObject.SendMessage("LG_Start_Timer", GSp.Timer);
                                    
                                    // For the thief, cupid, fortune-teller, werewolf and witch
                                    // phases, the player holding that role gets the action or vote
                                    // screen and everyone else gets a waiting screen. For example,
                                    // Role.WITCH during WITCH_PHASE opens GUIGameSessionWitch,
                                    // while Role.WEREWOLF in the same phase sees the waiting
                                    // message. Night phases pass false to LG_DayNight_Manual;
                                    // dead, villager and end phases pass true.
                                    switch (GSp.Phase)
                                    {
                                        case GamePhase.START_PHASE:
                                            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionStart(ServerInfos));
                                            break;
                                        case GamePhase.THIEF_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", false);
                                            if (ServerInfos.GameSessionRole == Role.THIEF)
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionThief(ServerInfos));
                                            }
                                            else
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWaiting(ServerInfos, "Le voleur désigne sa cible."));
                                            }

                                            break;
                                        case GamePhase.CUPIDON_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", false);
                                            if (ServerInfos.GameSessionRole == Role.CUPIDON)
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionCupidon(ServerInfos));
                                            }
                                            else
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWaiting(ServerInfos, "Cupidon choisit les heureux élus."));
                                            }

                                            break;
                                        case GamePhase.FORTUNETELLER_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", false);
                                            if (ServerInfos.GameSessionRole == Role.FORTUNETELLER)
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionFortuneteller(ServerInfos));
                                            }
                                            else
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWaiting(ServerInfos, "La voyante regarde sa boule de cristal."));
                                            }

                                            break;
                                        case GamePhase.WEREWOLF_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", false);
                                            if (ServerInfos.GameSessionRole == Role.WEREWOLF)
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameVote(ServerInfos,"Loup garou, choisis la personne qui sentira tes griffes le transpercer ce soir."));
                                            }
                                            else
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWaiting(ServerInfos, "Les loup garous choisissent leur prochaine cible."));
                                            }
                                            break;
                                        case GamePhase.WITCH_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", false);
                                            if (ServerInfos.GameSessionRole == Role.WITCH)
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWitch(ServerInfos));
                                            }
                                            else
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWaiting(ServerInfos, "La sorcière decide du sort d'autrui."));
                                            }

                                            break;
                                        case GamePhase.DEAD_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", true);
                                            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionDeadSurvivors(ServerInfos,"Ces personnes sont mortes cette nuit."));
                                            break;
                                        case GamePhase.VILLAGER_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", true);
                                            // Any player with a role votes during the day.
                                            // Role.NONE, which is set when a game is already
                                            // running, only gets the waiting screen.
                                            if (ServerInfos.GameSessionRole != Role.NONE)
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameVote(ServerInfos, "Choisit la personne que tu veut éliminer."));
                                            }
                                            else
                                            {
                                                gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionWaiting(ServerInfos, "Les villageois votent."));
                                            }

                                            break;
                                        case GamePhase.VILLAGERDEAD_PHASE:
                                            gameObject.SendMessage("LG_DayNight_Manual", true);
                                            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionDeadSurvivors(ServerInfos, "Ces personnes sont mortes à cause des villageois."));
                                            break;
                                        case GamePhase.END_PHASE:
                                            // Day/night is first forced to day for the victory
                                            // screen, then handed back to automatic mode.
                                            gameObject.SendMessage("LG_DayNight_Manual", true);
                                            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameSessionVictory(ServerInfos));
                                            gameObject.SendMessage("LG_DayNight_Auto");
                                            break;
                                        // A phase with no case here only writes a log line; the
                                        // screen and the day/night state stay as they were.
                                        default:
                                            Debug.Log("Entering " + GSp.Phase + ".");
                                            break;
                                    }
                                }
                                if (received is GameSessionSwapRolePacket)
                                {
                                    GameSessionSwapRolePacket GSsr = received as GameSessionSwapRolePacket;

                                    // The swap is shown on the temporary GUI using the old and new
                                    // roles, then the new role is stored for later phase checks.
                                    gameObject.SendMessage("LG_GUI_SetTempGUI", new GUIGameSessionSwapRole(GSsr.From, GSsr.To));

                                    ServerInfos.GameSessionRole = GSsr.To;

                                }
                                if (received is GameSessionLovePacket)
                                {
                                    GameSessionLovePacket GSl = received as GameSessionLovePacket;

                                    // Only a temporary overlay with the two players' names is
                                    // shown; ServerInfos is not changed.
                                    gameObject.SendMessage("LG_GUI_SetTempGUI", new GUIGameSessionLove(GSl.Player1, GSl.Player2));
                                }
                                if (received is GameSessionDivinationPacket)
                                {
                                    GameSessionDivinationPacket GSd = received as GameSessionDivinationPacket;

                                    // The revealed player and role go only to the temporary
                                    // overlay and are not stored.
                                    gameObject.SendMessage("LG_GUI_SetTempGUI", new GUIGameSessionDivination(GSd.Player, GSd.PlayerRole));

                                }
                                if (received is GameSessionTimerUpdatePacket)
                                {
                                    GameSessionTimerUpdatePacket GSt = received as GameSessionTimerUpdatePacket;

                                    // Only the countdown is restarted; phase and screen stay
                                    // unchanged.
                                    gameObject.SendMessage("LG_Start_Timer", GSt.Timer);
                                }
                                if (received is GameSessionDeadSurvivorsPacket)
                                {
                                    GameSessionDeadSurvivorsPacket GSd = received as GameSessionDeadSurvivorsPacket;

                                    // This packet and the vote, victory, potion and voter packets
                                    // below only store data on ServerInfos. Nothing is redrawn at
                                    // that moment; the data reaches the screen through the shared
                                    // ServerInfos object.
                                    ServerInfos.GameSessionDeadSurvivors = GSd.DeadSurvivors;
                                }
                                if (received is GameVoteOptionListPacket)
                                {
                                    GameVoteOptionListPacket GVo = received as GameVoteOptionListPacket;

                                    ServerInfos.GameVoteOptions = GVo.Options;
                                }
                                if (received is GameVoteSubmitListPacket)
                                {
                                    GameVoteSubmitListPacket GVs = received as GameVoteSubmitListPacket;
                                    ServerInfos.GameVoteSubmits = GVs.Submits;
                                }
                                if (received is GameSessionVictoryPacket)
                                {
                                    GameSessionVictoryPacket GSv = received as GameSessionVictoryPacket;
                                    ServerInfos.GameSessionVictoryMessage = GSv.Message;
                                }
                                if (received is GameSessionWitchPotionsPacket)
                                {
                                    GameSessionWitchPotionsPacket GSw = received as GameSessionWitchPotionsPacket;
                                    // Both potion values are replaced together from the same
                                    // packet.
                                    ServerInfos.GameSessionWitchKillPotion = GSw.KillPotion;
                                    ServerInfos.GameSessionWitchRevivePotion = GSw.RevivePotion;
                                }
                                if (received is GameVoteVotersListPacket)
                                {
                                    GameVoteVotersListPacket GVv = received as GameVoteVotersListPacket;

                                    ServerInfos.GameVoteVoters = GVv.Voters;
                                }
                                if (received is GameChatMessageListPacket)
                                {
                                    GameChatMessageListPacket GC = received as GameChatMessageListPacket;
                                    // The message list is replaced by the server's full copy.
                                    ServerInfos.GameChatMessages = GC.Messages;
                                }
                                if (received is GameChatMessageServerPacket)
                                {
                                    GameChatMessageServerPacket GC = received as GameChatMessageServerPacket;
                                    // A single new message is appended to the current list, which
                                    // was last set by a list packet or by RemoteServerInfos.
                                    ServerInfos.GameChatMessages.Add(GC.Message);
                                }
                                
                            }

                            // Envois des reponse.
                            manager.UpdateSender(messages);
                        }catch(Exception e)
                        {
                            // Any exception from reading, dispatching or sending is only logged;
                            // this includes an InvalidDataException from PacketManager. The
                            // component stays alive and tries again on the next frame.
                            Debug.Log(e.Message);
                            Debug.Log(e.StackTrace);
                        }
                    }
                    else
                    {
                        // The ping timer expired, so the server is treated as gone. No disconnect
                        // packet is sent; the timer is stopped and the socket is closed.
                        gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreur("Connexion avec le serveur perdu."));
                        gameObject.SendMessage("LG_Stop_Timer");
                        gameObject.SendMessage("LG_Game_RaiseError");
                        connexion.Close();
                        Destroy(this);
                    }
                }
                else
                {
                    // The connection task failed, so connexion may never have been created and is
                    // not closed. Only the task's message is shown before the component is
                    // removed.
                    gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreur(connexionTask.Message));
                    gameObject.SendMessage("LG_Game_RaiseError");
                    Destroy(this);
                }
            }
        }

        
    }
}
