/*
 * Holds the connected-player roster and the chat, session and vote systems, and broadcasts through
 * each player's RemotePlayer. ConnectPlayer and DisconnectPlayer keep the roster and the game
 * session in step, and DisconnectPlayer also updates the vote system. Both end by sending the
 * refreshed player list to everyone. The constructor builds chat first, then session and vote with
 * a reference to this server, and finally puts the session into its waiting state.
 */
using System;
using System.Collections.Generic;

public class Server
{
    public Guid Guid { get; private set; }
    public string Password { get; private set; }
    private List<RemotePlayer> players;
    public GameSessionSystem GameSession { get; private set; }
    public GameVoteSystem GameVote { get; private set; }
    public GameChatSystem GameChat { get; private set; }
    public Server(Guid guid, string password)
    {
        players = new List<RemotePlayer>();
        Guid = guid;
        Password = password;
        GameChat = new GameChatSystem();
        GameSession = new GameSessionSystem(this);
        GameVote = new GameVoteSystem(this);
        GameSession.StartWaitingState();
    }
    /// <summary>
    /// Linear search by exact, case-sensitive pseudo, returning the first match or null. The login
    /// handler treats null as meaning the name is free.
    /// </summary>
    public RemotePlayer GetPlayer(string pseudo)
    {
        foreach (RemotePlayer player in players)
        {
            if (player.Infos.Pseudo == pseudo)
                return player;
        }
        return null;
    }
    public RemotePlayer[] GetAllPlayers()
    {
        // ToArray returns a copy, so callers can iterate it while players connect or disconnect.
        return players.ToArray();
    }
    public List<RemotePlayerInfos> GetAllPlayerInfos()
    {
        List<RemotePlayerInfos> infos = new List<RemotePlayerInfos>();
        foreach (RemotePlayer player in players)
        {
            infos.Add(player.Infos);
        }
        return infos;
    }
    public void SendPacketToAll(Packet packet)
    {
        foreach (RemotePlayer player in players)
        {
            player.SendPacket(packet);
        }
    }
    public void SendPacketToHote(Packet packet)
    {
        foreach (RemotePlayer player in players)
        {
            if (player.Infos.Hote)
                player.SendPacket(packet);
        }
    }
    public void ConnectPlayer(RemotePlayer player)
    {
        players.Add(player);
        GameSession.AddPlayerToGame(player);
        this.SendPacketToAll(new ListPlayerPacket(GetAllPlayerInfos().ToArray()));
    }
    public void DisconnectPlayer(RemotePlayer player)
    {
        // The Contains guard makes a repeated call for the same player do nothing, so the vote
        // cleanup and broadcast run once per player.
        if (players.Contains(player))
        {
            players.Remove(player);
            GameSession.RemovePlayerFromGame(player);
            GameVote.RemoveVoter(player);
            // Options are keyed by pseudo, so the leaving player is removed as a vote choice as
            // well as a voter before the submit list is resent.
            GameVote.RemoveOption(player.Infos.Pseudo);
            GameVote.SendSubmitList();
            SendPacketToAll(new ListPlayerPacket(GetAllPlayerInfos().ToArray()));
        }
    }
}
