/*
 * Gathers a game session's state: players, chat messages, own role, phase, survivors, dead
 * players, victory message, witch potions and votes. The constructor creates only the player list,
 * the chat list and an empty survivors array; the dead-survivor map, the vote fields and the
 * victory message stay null until something assigns them.
 */
using System.Collections.Generic;

public class RemoteServerInfos
{

    /// <summary>
    /// The setter is private, so the list made in the constructor stays in place and callers change
    /// its contents instead.
    /// </summary>
    public List<RemotePlayerInfos> Players { get; private set; }

    public string Pseudo { get; set; }

    public List<GameChatMessage> GameChatMessages { get; set; }

    public bool GameSessionReady { get; set; }

    public Role GameSessionRole { get; set; }

    public GamePhase GameSessionPhase { get; set; }

    public string[] GameSessionSurvivorsName { get; set; }

    public Dictionary<string, DeadInfos> GameSessionDeadSurvivors { get; set; }

    public string GameSessionVictoryMessage { get; set; }

    public bool GameSessionWitchRevivePotion { get; set; }

    public bool GameSessionWitchKillPotion { get; set; }

    public Dictionary<string, string> GameVoteSubmits { get; set; }

    public string[] GameVoteOptions { get; set; }

    public string[] GameVoteVoters { get; set; }

    public RemoteServerInfos()
    {
        this.Players = new List<RemotePlayerInfos>();
        this.GameChatMessages = new List<GameChatMessage>();
        this.GameSessionSurvivorsName = new string[0];
    }

    /// <summary>
    /// Returns the key that the dictionary's enumeration yields first, or null when the map is
    /// unset or empty.
    /// </summary>
    public string GetFirstDeadSurvivor()
    {
        if (this.GameSessionDeadSurvivors != null)
        {
            foreach (string pseudo in this.GameSessionDeadSurvivors.Keys)
            {
                return pseudo;
            }
        }
        return null;
    }

}
