/*
 * Checks the vote class alone, with no network: voters are bare players with only a pseudo, the
 * options are their pseudos, and ballots go straight to it. The tests then read the result of
 * StopVoting and the IsDone and IsRunning states.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameVoteTests
{
	static RemotePlayer Player(string pseudo)
	{
		RemotePlayer player = new RemotePlayer(new GameObject());
		player.Infos.Pseudo = pseudo;
		return player;
	}

	static GameVoteSystem Vote(List<RemotePlayer> voters)
	{
		GameVoteSystem vote = new GameVoteSystem(null);
		vote.StartVoting(voters, voters.Select(voter => voter.Infos.Pseudo).ToList(), false);
		return vote;
	}

	/// <summary>
	/// Most votes wins; a tie, as 1 to 1 plus a blank, gives nobody; two blank ballots outvote one
	/// for Bobby; no ballot at all gives nobody.
	/// </summary>
	[Theory]
	[InlineData("Bobby,Bobby,Carole", "Bobby")]
	[InlineData("Bobby,Carole,", "")]
	[InlineData(",,Bobby", "")]
	[InlineData("", "")]
	public void StopVotingGivesTheMostChosenOptionOrNobody(string ballots, string chosen)
	{
		List<RemotePlayer> voters = new List<RemotePlayer> { Player("Alice"), Player("Bobby"), Player("Carole") };
		GameVoteSystem vote = Vote(voters);
		string[] options = ballots.Split(',');
		// The check on ballots is needed because "".Split gives one empty string, which would
		// otherwise cast a blank ballot for Alice.
		for(int i = 0; i < options.Length && ballots != ""; i++)
			vote.SubmitBallot(voters[i], new GameVoteBallotPacket(options[i]));
		Assert.Equal(chosen, vote.StopVoting());
		Assert.False(vote.IsRunning());
	}

	[Fact]
	public void OnlyVotersBallotsForOptionsCountAndLeaversAreForgotten()
	{
		List<RemotePlayer> voters = new List<RemotePlayer> { Player("Alice"), Player("Bobby"), Player("Carole") };
		GameVoteSystem vote = Vote(voters);
		vote.SubmitBallot(Player("David"), new GameVoteBallotPacket("Bobby"));
		vote.SubmitBallot(voters[0], new GameVoteBallotPacket("Nobody"));
		vote.SubmitBallot(voters[1], new GameVoteBallotPacket("Carole"));
		vote.SubmitBallot(voters[1], new GameVoteBallotPacket("Alice"));
		vote.SubmitBallot(voters[2], new GameVoteBallotPacket("Alice"));
		Assert.False(vote.IsDone());

		vote.RemoveVoter(voters[0]);
		Assert.True(vote.IsDone());
		vote.RemoveOption("Alice");
		Assert.False(vote.IsDone());
		vote.SubmitBallot(voters[1], new GameVoteBallotPacket("Alice"));
		Assert.Equal("", vote.StopVoting());
		vote.SubmitBallot(voters[2], new GameVoteBallotPacket("Carole"));
		Assert.Equal("", vote.StopVoting());
	}
}
