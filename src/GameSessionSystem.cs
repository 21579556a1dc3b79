/*
 * Runs the server-side game rules as a phase machine. In the waiting state it gathers connected
 * players and tells the host once enough are present. StartPlayingState shuffles the deck, deals
 * one role per waiting player and opens the start phase. StartPhase gives each phase a time limit
 * and either a list of players whose typed answers it expects or a vote. When polled, Update moves
 * on once the vote ends, all answers arrive or time runs out, applying the outcome with
 * ParseResponses and choosing the next phase with NextPhase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameSessionSystem {

    /// <summary>
    /// Waiting players needed before the host is told the game can start.
    /// </summary>
    private const int MIN_PLAYERS = 2;

    private Server serverInstance;
    /// <summary>
    /// Selects which state's collections are used; the playing-state collections are only created
    /// by StartPlayingState.
    /// </summary>
    private bool playing = false;
    //Game Waiting state
    private List<RemotePlayer> survivorsWaiting;
    /// <summary>
    /// Last readiness value sent to the host, so the packet goes out only when it changes.
    /// </summary>
    private bool ready = false;

    //Game Playing state
    private List<RemotePlayer> spectators;
    /// <summary>
    /// Living players and their current role; the thief swap edits roles in place.
    /// </summary>
    private Dictionary<RemotePlayer, Role> survivors;
    /// <summary>
    /// Players who died this night or day. They stay in survivors until the next dead phase
    /// resolves them, or until they leave.
    /// </summary>
    private Dictionary<RemotePlayer, DeathReason> deadPlayers;

    /// <summary>
    /// Exact packet type AddResponse accepts in the current phase; it compares GetType, so
    /// subclasses do not match.
    /// </summary>
    private Type expectedResponseType;
    /// <summary>
    /// Players who must answer in this phase; it stays empty in vote phases, and Update uses that
    /// to tell the two kinds apart.
    /// </summary>
    private List<RemotePlayer> expectedResponses;
    /// <summary>
    /// Accepted answers in arrival order; single-player phases only read the first one.
    /// </summary>
    private List<GameSessionResponsePacket> responses;
    private List<RemotePlayer> respondedPlayers;
    /// <summary>
    /// The two lovers, or null when no pair exists or when a death or departure has broken it.
    /// </summary>
    private List<RemotePlayer> couple = null;
    /// <summary>
    /// Each witch potion can be used once per game; both are restored when a game starts.
    /// </summary>
    private bool witchPotionRevive = true;
    private bool witchPotionKill = true;

    private GamePhase phase;
    /// <summary>
    /// Time.time at which the current phase started; timerTriggerTime is its limit in seconds,
    /// counted from that moment.
    /// </summary>
    private float timer;
    private float timerTriggerTime;

    public GameSessionSystem(Server server) {
        this.serverInstance = server;
    }

    public void StartWaitingState() {
        this.playing = false;
        this.survivorsWaiting = new List<RemotePlayer>();

        // Cleared before players are re-added, so the host gets a fresh ready notice if enough of
        // them are still connected.
        this.ready = false;
        this.serverInstance.GameChat.ClearChat();

        foreach (RemotePlayer player in this.serverInstance.GetAllPlayers()) {
            this.AddPlayerToGame(player);
        }
    }

    public void StartPlayingState(Role[] deck) {
        // A call made while a game is running is ignored.
        if (!this.playing) {
            this.playing = true;
            this.witchPotionRevive = true;
            this.witchPotionKill = true;
            this.spectators = new List<RemotePlayer>();
            this.survivors = new Dictionary<RemotePlayer, Role>();
            this.deadPlayers = new Dictionary<RemotePlayer, DeathReason>();
            this.expectedResponses = new List<RemotePlayer>();
            this.responses = new List<GameSessionResponsePacket>();
            this.respondedPlayers = new List<RemotePlayer>();
            
            // MelangerCartes blanks the caller's array, and AttribuerRoles deals by index, so the
            // deck needs at least one role per waiting player.
            deck = this.MelangerCartes(deck);
            this.AttribuerRoles(deck);

            this.serverInstance.GameChat.ClearChat();

            this.StartPhase(GamePhase.START_PHASE);
        }
    }

    public void Update() {
        if (this.playing) {
            // Compares counts only: once there are as many accepted answers as expected players,
            // the phase can end early. A player who leaves is also dropped from the expected list.
            bool allResponse = this.expectedResponses.Count != 0 && this.responses.Count == this.expectedResponses.Count;
            bool voteDone = this.serverInstance.GameVote.IsRunning() && this.serverInstance.GameVote.IsDone();
            bool timerTimeDone = (Time.time - this.timer) > this.timerTriggerTime;
            bool nextPhaseCondition = false;

            // Priority: a finished vote, then a full set of answers, then the timeout.
            if (voteDone) {
                nextPhaseCondition = true;
            }else if (allResponse) {
                nextPhaseCondition = true;
            }else if (timerTimeDone) {
                // On timeout, a phase waiting for answers ends with whatever arrived. A persistent
                // vote is never cut off and gets 30 more seconds each time its limit passes. A
                // phase with neither answers nor a vote simply moves on.
                if (this.expectedResponses.Count != 0) {
                    nextPhaseCondition = true;
                }else if (this.serverInstance.GameVote.IsRunning()) {
                    if (this.serverInstance.GameVote.IsPersistent()) {
                        this.timerTriggerTime += 30;
                    }else {
                        nextPhaseCondition = true;
                    }
                }else {
                    //Do a new phase
                    this.StartPhase(this.NextPhase());
                }
            }

            //Parse vote and next phase

            if ((nextPhaseCondition && this.ParseResponses()) || (!this.serverInstance.GameVote.IsRunning() && this.expectedResponses.Count == 0)) {
                // Also reached with no parsing on any tick where no vote runs and no answers are
                // expected, e.g. once the only expected player has left.
                this.StartPhase(this.NextPhase());
            }
        }
    }

    /// <summary>
    /// Checks the win conditions first, then walks the fixed night and day order from the current
    /// phase and skips phases whose role is absent. A case returns its own phase only when that
    /// differs from the current one, so entering at the current phase falls through to the next.
    /// E.g. after CUPIDON_PHASE with no fortune teller, it falls through to WEREWOLF_PHASE. With no
    /// survivors, every win flag stays true and the game ends.
    /// </summary>
    private GamePhase NextPhase() {
        bool wwWin = true;
        foreach (RemotePlayer player in this.survivors.Keys) {
            if (this.survivors[player] != Role.WEREWOLF) {
                wwWin = false;
                break;
            }
        }

        bool vilWin = true;
        foreach (RemotePlayer player in this.survivors.Keys) {
            if (this.survivors[player] == Role.WEREWOLF) {
                vilWin = false;
                break;
            }
        }

        bool coupleWin = true;
        foreach (RemotePlayer player in this.survivors.Keys) {
            if (this.couple == null || !this.couple.Contains(player)) {
                coupleWin = false;
                break;
            }
        }

        // Two survivors, at least one a werewolf, who are not the couple: e.g. one werewolf and
        // one villager left ends the game.
        bool coupleVsVWin = (this.survivors.Count == 2) && !vilWin && !coupleWin;

        if (wwWin || vilWin || coupleWin || coupleVsVWin)
            return GamePhase.END_PHASE;

        switch (this.phase) {
            case GamePhase.START_PHASE:
            case GamePhase.THIEF_PHASE:
                if (this.RolePresent(Role.THIEF) && this.phase != GamePhase.THIEF_PHASE)
                    return GamePhase.THIEF_PHASE;
                goto case GamePhase.CUPIDON_PHASE;

            case GamePhase.CUPIDON_PHASE:
                if (this.RolePresent(Role.CUPIDON) && this.phase != GamePhase.CUPIDON_PHASE)
                    return GamePhase.CUPIDON_PHASE;
                goto case GamePhase.FORTUNETELLER_PHASE;

            case GamePhase.FORTUNETELLER_PHASE:
                if (this.RolePresent(Role.FORTUNETELLER) && this.phase != GamePhase.FORTUNETELLER_PHASE)
                    return GamePhase.FORTUNETELLER_PHASE;
                goto case GamePhase.WEREWOLF_PHASE;

            case GamePhase.WEREWOLF_PHASE:
                // This phase needs no role check, because with no werewolf left the village has
                // already won above.
                if (this.phase != GamePhase.WEREWOLF_PHASE)
                    return GamePhase.WEREWOLF_PHASE;
                goto case GamePhase.WITCH_PHASE;

            case GamePhase.WITCH_PHASE:
                // The witch phase is skipped once both potions are spent.
                if (this.RolePresent(Role.WITCH) && (this.witchPotionKill || this.witchPotionRevive) && this.phase != GamePhase.WITCH_PHASE)
                    return GamePhase.WITCH_PHASE;
                goto case GamePhase.DEAD_PHASE;

            case GamePhase.DEAD_PHASE:
                if (this.phase != GamePhase.DEAD_PHASE)
                    return GamePhase.DEAD_PHASE;
                goto case GamePhase.VILLAGER_PHASE;

            case GamePhase.VILLAGER_PHASE:
                if (this.phase != GamePhase.VILLAGER_PHASE)
                    return GamePhase.VILLAGER_PHASE;
                goto case GamePhase.VILLAGERDEAD_PHASE;

            case GamePhase.VILLAGERDEAD_PHASE:
                if (this.phase != GamePhase.VILLAGERDEAD_PHASE)
                    return GamePhase.VILLAGERDEAD_PHASE;
                // Loops back to the fortune teller, so the thief and Cupidon phases only run in
                // the first night.
                goto case GamePhase.FORTUNETELLER_PHASE;

            default:
                // Reached from END_PHASE, which thus yields END_PHASE again.
                return GamePhase.END_PHASE;
        }
    }

    /// <summary>
    /// Resets the answer records, broadcasts survivor names and sets up the chosen phase. The new
    /// phase and its start time are stored last, so inside the switch this.phase still holds the
    /// previous phase.
    /// </summary>
    private void StartPhase(GamePhase phase) {
        this.expectedResponses.Clear();
        this.responses.Clear();
        this.respondedPlayers.Clear();

        this.serverInstance.SendPacketToAll(new GameSessionSurvivorsName(this.GetSurvivorsNames()));

        switch (phase) {
            case GamePhase.START_PHASE:
                this.timerTriggerTime = 15;
                this.expectedResponseType = typeof(GameSessionStartResponsePacket);

                this.serverInstance.SendPacketToAll(new GameSessionStateChangePacket(this.playing));

                foreach (RemotePlayer player in this.survivors.Keys) {
                    player.SendPacket(new GameSessionRolePacket(this.survivors[player]));
                    // Chat is closed for everyone at the start; survivors first share a channel in
                    // the werewolf or villager phase.
                    this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.NONE);
                    this.expectedResponses.Add(player);
                }
                break;

            case GamePhase.THIEF_PHASE:
                this.timerTriggerTime = 60;
                this.expectedResponseType = typeof(GameSessionThiefResponsePacket);

                // NextPhase only picks this phase when the role is present, so the list has an
                // entry; if several players held the role, only one would act.
                RemotePlayer thief = this.FindPlayersWithRole(Role.THIEF)[0];
                this.expectedResponses.Add(thief);
                break;

            case GamePhase.CUPIDON_PHASE:
                this.timerTriggerTime = 60;
                this.expectedResponseType = typeof(GameSessionCupidonResponsePacket);

                RemotePlayer cupidon = this.FindPlayersWithRole(Role.CUPIDON)[0];
                this.expectedResponses.Add(cupidon);
                break;

            case GamePhase.FORTUNETELLER_PHASE:
                this.timerTriggerTime = 60;
                this.expectedResponseType = typeof(GameSessionFortunetellerResponsePacket);

                RemotePlayer fortuneteller = this.FindPlayersWithRole(Role.FORTUNETELLER)[0];
                this.expectedResponses.Add(fortuneteller);
                break;

            case GamePhase.WEREWOLF_PHASE:
                this.timerTriggerTime = 60;
                // Only werewolves vote, over the names of all other survivors, and they are moved
                // into their own chat channel for it.
                List<RemotePlayer> werewolfsP = this.FindPlayersWithRole(Role.WEREWOLF);
                List<string> playersNameNotWerewolf = new List<string>();
                foreach(RemotePlayer player in this.survivors.Keys) {
                    if (!werewolfsP.Contains(player))
                        playersNameNotWerewolf.Add(player.Infos.Pseudo);
                    else
                        this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.LOUPGAROUS);
                }
                this.serverInstance.GameVote.StartVoting(werewolfsP, playersNameNotWerewolf, false);
                break;

            case GamePhase.WITCH_PHASE:
                this.timerTriggerTime = 60;
                this.expectedResponseType = typeof(GameSessionWitchResponsePacket);

                RemotePlayer witch = this.FindPlayersWithRole(Role.WITCH)[0];
                this.expectedResponses.Add(witch);

                // The witch sees who is marked to die, with role and reason hidden.
                Dictionary<string, DeadInfos> names = new Dictionary<string, DeadInfos>();
                foreach (RemotePlayer player in this.deadPlayers.Keys) {
                    names[player.Infos.Pseudo] = new DeadInfos(Role.NONE, DeathReason.NONE);
                }

                witch.SendPacket(new GameSessionDeadSurvivorsPacket(names));
                witch.SendPacket(new GameSessionWitchPotionsPacket(this.witchPotionRevive, this.witchPotionKill));
                break;

            case GamePhase.DEAD_PHASE:
                // A marked lover takes the partner along with reason INCOUPLE_KILL, and the couple
                // is dissolved. If both are already marked, the second lover in the list keeps
                // their reason and the first gets INCOUPLE_KILL.
                if (this.couple != null) {
                    RemotePlayer coupleDead = null;
                    foreach (RemotePlayer player in this.couple) {
                        if (this.deadPlayers.ContainsKey(player))
                            coupleDead = player;
                    }

                    if (coupleDead != null) {
                        foreach (RemotePlayer player in this.couple) {
                            if (player != coupleDead)
                                this.deadPlayers[player] = DeathReason.INCOUPLE_KILL;
                        }
                        this.couple = null;
                    }
                }

                this.timerTriggerTime = 60;
                this.expectedResponseType = typeof(GameSessionDeadResponsePacket);

                Dictionary<string, DeadInfos> remainingSurvivor = new Dictionary<string, DeadInfos>();
                foreach (RemotePlayer player in this.deadPlayers.Keys) {
                    // Roles are revealed here. Each marked player is still a key in survivors,
                    // which this lookup relies on.
                    remainingSurvivor[player.Infos.Pseudo] = new DeadInfos(this.survivors[player], this.deadPlayers[player]);
                }

                foreach (RemotePlayer player in this.survivors.Keys) {
                    player.SendPacket(new GameSessionDeadSurvivorsPacket(remainingSurvivor));
                    // Only survivors, the dying included, must acknowledge; spectators are
                    // informed but not awaited.
                    this.expectedResponses.Add(player);
                }

                foreach (RemotePlayer player in this.spectators) {
                    player.SendPacket(new GameSessionDeadSurvivorsPacket(remainingSurvivor));
                }
                break;

            case GamePhase.VILLAGER_PHASE:
                // Day vote with a 180 s limit: every survivor votes over all survivor names, their
                // own included, in the village chat.
                this.timerTriggerTime = 180;
                List<RemotePlayer> survivorsP = new List<RemotePlayer>();
                List<string> survivorsS = new List<string>();
                foreach (RemotePlayer player in this.survivors.Keys) {
                    survivorsS.Add(player.Infos.Pseudo);
                    survivorsP.Add(player);

                    this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.VILLAGEOIS);
                }
                this.serverInstance.GameVote.StartVoting(survivorsP, survivorsS, false);
                break;

            // Same couple handling and announcement as DEAD_PHASE, here for the day vote's result.
            case GamePhase.VILLAGERDEAD_PHASE:
                if (this.couple != null) {
                    RemotePlayer coupleDead = null;
                    foreach (RemotePlayer player in this.couple) {
                        if (this.deadPlayers.ContainsKey(player))
                            coupleDead = player;
                    }

                    if (coupleDead != null) {
                        foreach (RemotePlayer player in this.couple) {
                            if (player != coupleDead)
                                this.deadPlayers[player] = DeathReason.INCOUPLE_KILL;
                        }
                        this.couple = null;
                    }
                }

                this.timerTriggerTime = 60;
                this.expectedResponseType = typeof(GameSessionDeadResponsePacket);

                Dictionary<string, DeadInfos> remainingSurvivors = new Dictionary<string, DeadInfos>();
                foreach (RemotePlayer player in this.deadPlayers.Keys) {
                    remainingSurvivors[player.Infos.Pseudo] = new DeadInfos(this.survivors[player], this.deadPlayers[player]);
                }

                foreach (RemotePlayer player in this.survivors.Keys) {
                    player.SendPacket(new GameSessionDeadSurvivorsPacket(remainingSurvivors));
                    this.expectedResponses.Add(player);
                }

                foreach (RemotePlayer player in this.spectators) {
                    player.SendPacket(new GameSessionDeadSurvivorsPacket(remainingSurvivors));
                }
                break;

            case GamePhase.END_PHASE:
                this.timerTriggerTime = 20;
                this.expectedResponseType = typeof(GameSessionEndResponsePacket);

                bool wwWin = true;
                foreach (RemotePlayer player in this.survivors.Keys) {
                    if (this.survivors[player] != Role.WEREWOLF) {
                        wwWin = false;
                        break;
                    }
                }

                bool coupleWin = true;
                foreach (RemotePlayer player in this.survivors.Keys) {
                    if (this.couple == null || !this.couple.Contains(player)) {
                        coupleWin = false;
                        break;
                    }
                }

                // As in NextPhase: two survivors of mixed camps who are not the couple are a werewolf
                // win, and two villagers are a villager win.
                bool coupleVsVWin = (this.survivors.Count == 2) && !coupleWin && this.RolePresent(Role.WEREWOLF);

                // A couple win takes priority, then a werewolf win; any other end is a village
                // win.
                string msg = coupleWin ? "Le couple a gagné." : ((wwWin || coupleVsVWin) ? "Les loup garous ont gagnés." : "Les villageois ont gagnés.");

                foreach(RemotePlayer player in this.survivors.Keys) {
                    player.SendPacket(new GameSessionVictoryPacket(msg));
                    this.expectedResponses.Add(player);
                }

                foreach(RemotePlayer player in this.spectators) {
                    player.SendPacket(new GameSessionVictoryPacket(msg));
                    // Unlike in the dead phases, spectators must also acknowledge the end.
                    this.expectedResponses.Add(player);
                }

                break;
        }

        // Clients get the new phase with its time limit before the phase and start time are
        // stored.
        this.serverInstance.SendPacketToAll(new GameSessionPhasePacket(phase, this.timerTriggerTime));

        this.phase = phase;
        this.timer = Time.time;
    }

    /// <summary>
    /// Applies the outcome of the phase now ending, chosen by this.phase. Returns false only for
    /// END_PHASE, after switching back to the waiting state, so that Update does not start another
    /// phase.
    /// </summary>
    private bool ParseResponses() {
        switch (this.phase) {
            case GamePhase.THIEF_PHASE:
                if (this.responses.Count > 0) {
                    List<RemotePlayer> thiefList = this.FindPlayersWithRole(Role.THIEF);
                    if (thiefList.Count > 0) {
                        // The cast holds because AddResponse only accepts the phase's expected
                        // packet type.
                        GameSessionThiefResponsePacket response = (GameSessionThiefResponsePacket)this.responses[0];
                        RemotePlayer player = this.serverInstance.GetPlayer(response.Player);
                        RemotePlayer thief = thiefList[0];

                        if (player != null && thief != null && this.survivors.ContainsKey(player)) {
                            thief.SendPacket(new GameSessionSwapRolePacket(Role.THIEF, this.survivors[player]));
                            player.SendPacket(new GameSessionSwapRolePacket(this.survivors[player], Role.THIEF));

                            // The thief takes the target's role and the target becomes the thief.
                            // E.g. if the thief picks a werewolf, the thief is now WEREWOLF and
                            // the target THIEF. Each packet gives the old role, then the new one.
                            this.survivors[thief] = this.survivors[player];
                            this.survivors[player] = Role.THIEF;
                        }
                    }
                }
                break;

            case GamePhase.CUPIDON_PHASE:
                if (this.responses.Count > 0) {
                    GameSessionCupidonResponsePacket response = (GameSessionCupidonResponsePacket)this.responses[0];
                    RemotePlayer player1 = this.serverInstance.GetPlayer(response.Player1);
                    RemotePlayer player2 = this.serverInstance.GetPlayer(response.Player2);
                    // Only two different survivors can be paired.
                    if (player1 != null && player2 != null && player1 != player2 && this.survivors.ContainsKey(player1) && this.survivors.ContainsKey(player2)) {
                        player1.SendPacket(new GameSessionLovePacket(response.Player1, response.Player2));
                        player2.SendPacket(new GameSessionLovePacket(response.Player1, response.Player2));

                        // A valid choice replaces any earlier pair.
                        this.couple = new List<RemotePlayer>();
                        this.couple.Add(player1);
                        this.couple.Add(player2);
                    }
                }
                break;

            case GamePhase.FORTUNETELLER_PHASE:
                if (this.responses.Count > 0) {
                    List<RemotePlayer> fortunetellerList = this.FindPlayersWithRole(Role.FORTUNETELLER);
                    if (fortunetellerList.Count > 0) {
                        GameSessionFortunetellerResponsePacket response = (GameSessionFortunetellerResponsePacket)this.responses[0];
                        RemotePlayer player = this.serverInstance.GetPlayer(response.Player);
                        RemotePlayer fortuneteller = fortunetellerList[0];

                        if (player != null && this.survivors.ContainsKey(player)) {
                            // The fortune teller learns the chosen survivor's current role, which
                            // reflects any thief swap.
                            fortuneteller.SendPacket(new GameSessionDivinationPacket(response.Player, this.survivors[player]));
                        }
                    }
                }
                break;

            case GamePhase.WEREWOLF_PHASE:
                // StopVoting yields the chosen name, or an empty string when no one was chosen.
                // The victim is only marked; the dead phase removes them.
                string devourPl = this.serverInstance.GameVote.StopVoting();
                if (devourPl != "") {
                    RemotePlayer dyingPlayer = this.serverInstance.GetPlayer(devourPl);
                    if(dyingPlayer != null)
                        this.deadPlayers[dyingPlayer] = DeathReason.LG_KILL;
                }

                // Werewolves leave their chat channel once the night vote is over.
                foreach (RemotePlayer player in this.FindPlayersWithRole(Role.WEREWOLF)) {
                    this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.NONE);
                }
                break;

            case GamePhase.WITCH_PHASE:
                if (this.responses.Count > 0) {
                    GameSessionWitchResponsePacket response = (GameSessionWitchResponsePacket)this.responses[0];

                    // The kill only counts on a survivor and only then spends its potion; the
                    // revive only clears an existing mark. Kill runs first, so naming the same
                    // player for both leaves them alive with both potions spent.
                    if (response.KilledPlayer != "" && this.witchPotionKill) {
                        RemotePlayer killedPlayer = this.serverInstance.GetPlayer(response.KilledPlayer);
                        if (killedPlayer != null && this.survivors.ContainsKey(killedPlayer)) {
                            this.deadPlayers[killedPlayer] = DeathReason.WITCH_KILL;
                            this.witchPotionKill = false;
                        }
                    }

                    if (response.RevivedPlayer != "" && this.witchPotionRevive) {
                        RemotePlayer revivedPlayer = this.serverInstance.GetPlayer(response.RevivedPlayer);
                        if (revivedPlayer != null && this.deadPlayers.ContainsKey(revivedPlayer)) {
                            this.deadPlayers.Remove(revivedPlayer);
                            this.witchPotionRevive = false;
                        }
                    }
                }
                break;

            case GamePhase.DEAD_PHASE:
                // Marked players leave survivors and become spectators with no role. deadPlayers
                // is emptied after the loop, because a dictionary cannot be changed while it is
                // being enumerated.
                foreach (RemotePlayer player in this.deadPlayers.Keys) {
                    this.survivors.Remove(player);
                    player.SendPacket(new GameSessionRolePacket(Role.NONE));
                    this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.SPECTATORS);
                    this.spectators.Add(player);
                }
                this.deadPlayers.Clear();
                break;

            case GamePhase.VILLAGER_PHASE:
                // Same as the night vote, but the mark reads VILLAGER_KILL.
                string eliminatedPl = this.serverInstance.GameVote.StopVoting();
                if (eliminatedPl != "") {
                    RemotePlayer dyingPlayer = this.serverInstance.GetPlayer(eliminatedPl);
                    if (dyingPlayer != null)
                        this.deadPlayers[dyingPlayer] = DeathReason.VILLAGER_KILL;
                }
                break;

            case GamePhase.VILLAGERDEAD_PHASE:
                foreach (RemotePlayer player in this.deadPlayers.Keys) {
                    this.survivors.Remove(player);
                    player.SendPacket(new GameSessionRolePacket(Role.NONE));
                    this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.SPECTATORS);
                    this.spectators.Add(player);
                }
                this.deadPlayers.Clear();
                break;

            case GamePhase.END_PHASE:
                // Back to the lobby. Returning false keeps Update from starting a phase.
                this.StartWaitingState();
                return false;
        }
        return true;
    }

    /// <summary>
    /// A player who joins mid-game only watches; in the lobby they join the waiting list and can
    /// complete the player count. Either way they receive the playing flag, phase start time, limit
    /// and phase.
    /// </summary>
    public void AddPlayerToGame(RemotePlayer player) {
        if (this.playing) {
            this.spectators.Add(player);
            this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.SPECTATORS);
            //Ajoute dans la liste des spectateurs.
        } else {
            this.survivorsWaiting.Add(player);
            this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.WAITING);

            // Readiness is sent only when the count first reaches the minimum, e.g. when the
            // second player arrives.
            if (!this.ready && this.survivorsWaiting.Count >= MIN_PLAYERS) {
                this.ready = true;
                this.serverInstance.SendPacketToHote(new GameSessionReadyChangePacket(true));
            }
        }

        player.SendPacket(new GameSessionJoinPacket(this.playing, this.timer, this.timerTriggerTime, this.phase));
    }

    /// <summary>
    /// A survivor who leaves has their role shown to the rest. They are dropped from pending deaths
    /// and awaited answers so no phase waits on them, and a departed lover dissolves the couple
    /// without killing the partner.
    /// </summary>
    public void RemovePlayerFromGame(RemotePlayer player) {
        if (this.playing) {
            if (this.survivors.ContainsKey(player)) {
                Role oldRole = this.survivors[player];
                this.survivors.Remove(player);
                this.deadPlayers.Remove(player);
                foreach (RemotePlayer others in this.survivors.Keys) {
                    others.SendPacket(new GameSessionPlayerDisconnectedPacket(player.Infos.Pseudo, oldRole));
                }

                if (this.expectedResponses.Contains(player))
                    this.expectedResponses.Remove(player);

                if (this.couple != null && this.couple.Contains(player))
                    this.couple = null;
            }

            if (this.spectators.Contains(player))
                this.spectators.Remove(player);
        } else {
            this.survivorsWaiting.Remove(player);

            // E.g. two waiting players drop to one, so the host is told the game is no longer
            // ready.
            if (this.ready && this.survivorsWaiting.Count < MIN_PLAYERS) {
                this.ready = false;
                this.serverInstance.SendPacketToHote(new GameSessionReadyChangePacket(false));
            }
        }
        // Whatever the state, the player ends up in no chat channel.
        this.serverInstance.GameChat.SwitchPlayerCanal(player, GameChatChanels.NONE);
    }

    public void AddResponse(RemotePlayer player, GameSessionResponsePacket packet) {
        // Late, unsolicited or wrongly typed responses are ignored, and so is a repeat from a player
        // who has already answered this phase.
        if (this.expectedResponses.Contains(player) && !this.respondedPlayers.Contains(player) && packet.GetType() == this.expectedResponseType) {
            this.responses.Add(packet);
            this.respondedPlayers.Add(player);
        }
    }

    /// <summary>
    /// Picks random slots until every card is taken, and each taken slot in the caller's array is
    /// set to NONE so it is not drawn twice. A NONE already in the deck would never be taken. Draws
    /// get slower as slots empty: the last of 8 cards is hit once in 8 tries on average.
    /// </summary>
    private Role[] MelangerCartes(Role[] deck) {
        Role[] melDeck = new Role[deck.Length];
        int i = 0;
        while (i < melDeck.Length) {
            int rand = UnityEngine.Random.Range(0, deck.Length);
            if (deck[rand] != Role.NONE) {
                melDeck[i++] = deck[rand];
                deck[rand] = Role.NONE;
            }
        }
        return melDeck;
    }

    /// <summary>
    /// Gives deck[i] to the i-th waiting player in list order; extra cards stay unused.
    /// </summary>
    private void AttribuerRoles(Role[] deck) {
        int i = 0;
        foreach (RemotePlayer player in this.survivorsWaiting) {
            this.survivors.Add(this.survivorsWaiting[i], deck[i]);
            i++;
        }
    }

    private bool RolePresent(Role neededRole) {
        foreach (Role role in this.survivors.Values) {
            if (role == neededRole)
                return true;
        }
        return false;
    }

    private List<RemotePlayer> FindPlayersWithRole(Role role) {
        List<RemotePlayer> playersFound = new List<RemotePlayer>();
        foreach (RemotePlayer player in this.survivors.Keys) {
            if (this.survivors[player] == role)
                playersFound.Add(player);
        }
        return playersFound;
    }

    /// <summary>
    /// Names come out in the dictionary's enumeration order.
    /// </summary>
    private string[] GetSurvivorsNames() {
        int i = 0;
        string[] names = new string[this.survivors.Count];
        foreach (RemotePlayer survivor in this.survivors.Keys) {
            names[i++] = survivor.Infos.Pseudo;
        }
        return names;
    }
}
