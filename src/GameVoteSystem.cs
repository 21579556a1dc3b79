using System.Collections.Generic;

/// <summary>
/// Server-side vote. Voters pick one of the options, or "" for nobody; each ballot is keyed by the
/// voter's pseudo and every voter sees all ballots as they come.
/// </summary>
public class GameVoteSystem {

    private bool running = false;
    private bool persistent = false;
    private List<RemotePlayer> voters = new List<RemotePlayer>();
    private List<string> options = new List<string>();
    private Dictionary<string, string> submits = new Dictionary<string, string>();

    /// <summary>
    /// The vote reaches its voters through their RemotePlayer, so it keeps nothing of the server.
    /// </summary>
    public GameVoteSystem(Server server) {
    }

    public void StartVoting(List<RemotePlayer> voters, List<string> options, bool persistent) {
        this.running = true;
        this.persistent = persistent;
        this.voters = new List<RemotePlayer>(voters);
        this.options = new List<string>(options);
        this.submits = new Dictionary<string, string>();

        List<string> votersNames = new List<string>();
        foreach (RemotePlayer voter in this.voters) {
            votersNames.Add(voter.Infos.Pseudo);
        }

        foreach (RemotePlayer voter in this.voters) {
            voter.SendPacket(new GameVoteVotersListPacket(votersNames.ToArray()));
            voter.SendPacket(new GameVoteOptionListPacket(this.options.ToArray()));
        }
        this.SendSubmitList();
    }

    public void SubmitBallot(RemotePlayer player, GameVoteBallotPacket ballot) {
        // "" is a blank vote; ballots from non-voters or for unknown options are ignored.
        if (this.running && this.voters.Contains(player) && (ballot.ChoosedOption == "" || this.options.Contains(ballot.ChoosedOption))) {
            this.submits[player.Infos.Pseudo] = ballot.ChoosedOption;
            this.SendSubmitList();
        }
    }

    public bool IsRunning() {
        return this.running;
    }

    public bool IsPersistent() {
        return this.persistent;
    }

    public bool IsDone() {
        foreach (RemotePlayer voter in this.voters) {
            if (!this.submits.ContainsKey(voter.Infos.Pseudo))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the option with the most ballots, or "" (no victim) when there is no ballot, when
    /// the blank vote has the most, or when the most are tied.
    /// </summary>
    public string StopVoting() {
        this.running = false;

        Dictionary<string, int> counts = new Dictionary<string, int>();
        foreach (string option in this.submits.Values) {
            counts[option] = counts.ContainsKey(option) ? counts[option] + 1 : 1;
        }

        string result = "";
        int best = 0;
        foreach (string option in counts.Keys) {
            if (counts[option] > best) {
                best = counts[option];
                result = option;
            } else if (counts[option] == best) {
                result = "";
            }
        }
        return result;
    }

    public void RemoveVoter(RemotePlayer player) {
        this.voters.Remove(player);
        this.submits.Remove(player.Infos.Pseudo);
    }

    public void RemoveOption(string option) {
        this.options.Remove(option);
        foreach (string voter in new List<string>(this.submits.Keys)) {
            if (this.submits[voter] == option)
                this.submits.Remove(voter);
        }
    }

    public void SendSubmitList() {
        foreach (RemotePlayer voter in this.voters) {
            voter.SendPacket(new GameVoteSubmitListPacket(new Dictionary<string, string>(this.submits)));
        }
    }
}
