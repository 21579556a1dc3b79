/*
 * Plays whole games end to end. Each test builds a fresh Play, which hosts and joins over local
 * connections on a free port. The host then picks a deck and starts through StartGame, and each
 * player's role is read from his own start screen. Players are then found by role through Play.Of,
 * since the deal, not the seat, decides who holds which card. Every step waits, through Until or
 * Click, for text on a player's screen before acting, so the waits follow the order in which the
 * game shows its phases.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Card names exactly as the deck screen and the "Tu es: " line show them; StartGame uses them
	/// both to find each card's + button and to read roles back.
	/// </summary>
	const string Wolf = "Un loup-garou", Villager = "Un villageoi";

	[Fact]
	public void HostBuildsTheDeckEachPlayerSeesHisCardAndLateJoinersAreRefused()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby");
		// With no card added yet, Lancer is refused: 0 cards for 2 players leaves 2 missing, the
		// count the message must show.
		Play.Click(players[0], "Jouer");
		Play.Click(players[0], "Lancer");
		Assert.Contains("Il manque 2 carte(s) pour 2 joueurs.", Play.Screen(players[0]));
		Play.Click(players[0], "Retour");
		Assert.Contains("Liste des joueurs", Play.Screen(players[0]));

		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, Wolf, Villager);
		// Sorting puts "Un loup-garou" before "Un villageoi" (l before v), so this checks that the
		// two cards went to two different players, one each.
		Assert.Equal(new[] { Wolf, Villager }, roles.Values.OrderBy(role => role));
		Assert.Contains("(image LoupGarou)", Play.Screen(Play.Of(roles, Wolf)[0]));
		Assert.Contains("(image Villageoi)", Play.Screen(Play.Of(roles, Villager)[0]));

		GameObject late = play.Join("Carole");
		Play.Until(late, "Une partie est actuelement en cours.");
	}

	[Fact]
	public void WerewolfDevoursAVillagerWinsAndEveryoneReturnsToTheLobby()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, Wolf, Villager, Villager);
		// Every player dismisses his start screen with Ok, which moves the game on without waiting
		// for the countdown that the last test lets run out.
		Play.ClickAll(players, "Ok");
		GameObject wolf = Play.Of(roles, Wolf)[0];
		GameObject victim = Play.Of(roles, Villager)[0];
		Play.Until(wolf, "Candidats");
		// Candidate buttons read "[n] pseudo", so a "] name\n" match would be a button for the
		// wolf himself: he must not be offered as his own prey.
		Assert.DoesNotContain("] " + play.Pseudos[wolf] + "\n", Play.Screen(wolf));
		Play.Until(victim, "Les loup");

		Play.Click(wolf, play.Pseudos[victim]);
		Play.Until(wolf, "Ces personnes sont mortes cette nuit.");
		Assert.Contains(play.Pseudos[victim] + ": " + Villager + "\ndévoré par les loups-garous", Play.Screen(wolf));
		Play.ClickAll(players, "Ok");

		// One werewolf against one surviving villager: every player, the dead one included, must
		// see the werewolves' victory.
		foreach(GameObject player in players)
			Play.Until(player, "Les loup garous ont gagnés.");
		Play.ClickAll(players, "Ok");
		// "[3] Jouer" is the host's start button in the lobby again, and the victim, dead in the
		// last game, is back in the list too.
		Play.Until(players[0], "[3] Jouer");
		Play.Until(victim, "Liste des joueurs");
		Play.StartGame(players[0], players, Wolf, Villager, Villager);
	}

	[Fact]
	public void NightsVictimWhoLeavesBeforeDawnDoesNotStopTheGame()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole", "David");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, "La sorcière", Wolf, Villager, Villager);
		Play.ClickAll(players, "Ok");
		GameObject witch = Play.Of(roles, "La sorcière")[0], wolf = Play.Of(roles, Wolf)[0];
		// The victim must not be the host, whose Déconnexion ends the connection for everyone.
		GameObject victim = Play.Of(roles, Villager).First(villager => villager != players[0]);
		Play.Until(wolf, "Candidats");
		Play.Click(wolf, play.Pseudos[victim]);
		Play.Until(witch, "Cette Personne est morte:\n" + play.Pseudos[victim]);

		// Leave presses Escape once on the shared input, so every player's Escape menu opens; the
		// victim disconnects and the others resume.
		Play.Leave(victim, players);
		// The server drops him before the witch answers.
		for(int i = 0; i < 3000 && GameObject.FindGameObjectsWithTag("RemoteClient").Length > 3; i++)
			Play.Frames(1);
		// The loop above waits, at most 3000 frames, until no more than three RemoteClient objects
		// remain, so the witch validates only after the victim is gone, and dawn must still come.
		Play.Click(witch, "Valider");
		Play.Until(wolf, "Ces personnes sont mortes cette nuit.");
	}

	[Fact]
	public void WerewolvesSeeEachOthersBallotsAndATieKillsNobody()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole", "David");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, Wolf, Wolf, Villager, Villager);
		Play.ClickAll(players, "Ok");
		List<GameObject> wolves = Play.Of(roles, Wolf), villagers = Play.Of(roles, Villager);
		Play.Until(wolves[1], "Candidats");
		Play.Until(wolves[0], "Candidats");
		// Each wolf sees every wolf's ballot as pseudo, arrow, choice; "?" stands for a wolf who
		// has not chosen yet.
		Assert.Contains(play.Pseudos[wolves[1]] + "\n->\n?", Play.Screen(wolves[1]));

		// At night the werewolves' chat is their own.
		Play.Type(wolves[0], 1, "Miam");
		Play.Click(wolves[0], "Envoyer");
		Play.Until(wolves[1], "Miam");
		Assert.DoesNotContain("Miam", Play.Screen(villagers[0]));

		Play.Click(wolves[0], play.Pseudos[villagers[0]]);
		Play.Until(wolves[1], play.Pseudos[wolves[0]] + "\n->\n" + play.Pseudos[villagers[0]]);
		// One ballot against each villager, 1 to 1, is a tie: the dawn report must say that nobody
		// died.
		Play.Click(wolves[1], play.Pseudos[villagers[1]]);
		Play.Until(villagers[0], "Ces personnes");
		Assert.Contains("Personne n'est mort.", Play.Screen(villagers[0]));
	}

	[Fact]
	public void VillageVotesOutTheWerewolfAfterABlankNightAndTheVillagersWin()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole", "David");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, Wolf, Villager, Villager, Villager);
		Play.ClickAll(players, "Ok");
		GameObject wolf = Play.Of(roles, Wolf)[0];
		List<GameObject> villagers = Play.Of(roles, Villager);
		Play.Until(wolf, "Candidats");
		// 110 frames of 0.02 s let 2.2 s of game time pass, enough for the sky to settle at the
		// night angle of 120°.
		Play.Frames(110);
		Assert.StartsWith("Ciel 120° ", Play.Sky());

		Play.Click(wolf, "[ Personne ]");
		Play.Until(wolf, "Personne n'est mort.");
		Play.ClickAll(players, "Ok");
		Play.Until(villagers[0], "Candidats");
		Play.Frames(110);
		Assert.StartsWith("Ciel 300° ", Play.Sky());

		// A villager who is not the host leaves during the vote: the others need not wait for him.
		GameObject leaver = villagers.First(villager => villager != players[0]);
		villagers.Remove(leaver);
		Play.Leave(leaver, players);
		// The wolf votes for the first villager and both remaining villagers vote for the wolf: 2
		// ballots to 1 eliminate the wolf.
		Play.Click(wolf, play.Pseudos[villagers[0]]);
		foreach(GameObject villager in villagers)
			Play.Click(villager, play.Pseudos[wolf]);

		Play.Until(wolf, "Ces personnes sont mortes à cause des villageois.");
		Assert.Contains(play.Pseudos[wolf] + ": " + Wolf + "\néliminé par le village", Play.Screen(wolf));
		Play.ClickAll(villagers.Append(wolf), "Ok");
		Play.Until(villagers[0], "Les villageois ont gagnés.");
	}

	[Fact]
	public void ThiefSwapsRolesAndPlaysOnAsWerewolf()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, "Le voleur", Wolf, Villager);
		Play.ClickAll(players, "Ok");
		GameObject thief = Play.Of(roles, "Le voleur")[0], wolf = Play.Of(roles, Wolf)[0];
		Play.Until(thief, "Valider");
		// As with the wolves' candidates, a "] pseudo\n" match would mean the thief is offered
		// himself.
		Assert.DoesNotContain("] " + play.Pseudos[thief] + "\n", Play.Screen(thief));
		Play.Click(thief, play.Pseudos[wolf]);
		Play.Click(thief, "Valider");

		Play.Until(thief, "Tu es: " + Wolf);
		Assert.Contains("Tu étais: Le voleur", Play.Screen(thief));
		Play.Until(wolf, "Tu es: Le voleur");
		Play.ClickAll(new[] { thief, wolf }, "Ok");
		Play.Until(thief, "Candidats");
		Assert.DoesNotContain("Candidats", Play.Screen(wolf));
	}

	/// <summary>
	/// Case 1: the werewolf and the villager are lovers and the wolf kills Cupidon, leaving only
	/// the couple, who win. Case 2: Cupidon loves the villager, the wolf kills the villager,
	/// Cupidon dies of grief, and the lone wolf wins.
	/// </summary>
	[Theory]
	[InlineData(Wolf, Villager, "Cupidon", "Le couple a gagné.")]
	[InlineData("Cupidon", Villager, Villager, "Les loup garous ont gagnés.")]
	public void CupidonsLoversDieTogetherAndCanWin(string lover1, string lover2, string victim, string victory)
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, "Cupidon", Wolf, Villager);
		Play.ClickAll(players, "Ok");
		GameObject cupidon = Play.Of(roles, "Cupidon")[0], wolf = Play.Of(roles, Wolf)[0];
		GameObject first = Play.Of(roles, lover1)[0], second = Play.Of(roles, lover2)[0];
		Play.Until(cupidon, "Valider");
		Play.Click(cupidon, play.Pseudos[first]);
		Play.Click(cupidon, play.Pseudos[second]);
		Play.Click(cupidon, "Valider");

		string love = play.Pseudos[first] + " et " + play.Pseudos[second] + " sont amoureux.";
		Play.Until(first, love);
		Play.Until(second, love);
		Play.ClickAll(new[] { first, second }, "Ok");
		Play.Until(wolf, "Candidats");
		Play.Click(wolf, play.Pseudos[Play.Of(roles, victim)[0]]);
		Play.Until(wolf, "Ces personnes sont mortes cette nuit.");
		// Only case 2 kills a lover; the other lover, lover1, is then Cupidon, hence the fixed
		// role in the expected line.
		if(victim == lover2)
			Assert.Contains(play.Pseudos[first] + ": Cupidon\nmort de chagrin, en couple", Play.Screen(wolf));
		Play.ClickAll(players, "Ok");
		Play.Until(wolf, victory);
	}

	[Fact]
	public void FortunetellerSeesTheRoleOfThePlayerSheChooses()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, "La voyante", Wolf, Villager);
		Play.ClickAll(players, "Ok");
		GameObject seer = Play.Of(roles, "La voyante")[0], wolf = Play.Of(roles, Wolf)[0];
		Play.Until(seer, "Valider");
		Play.Click(seer, play.Pseudos[wolf]);
		Play.Click(seer, "Valider");
		Play.Until(seer, play.Pseudos[wolf] + " est: " + Wolf);
		Assert.Contains("(image LoupGarou)", Play.Screen(seer));
	}

	[Fact]
	public void WitchRevivesOncePoisonsOnceAndTheVillagersWin()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, "La sorcière", Wolf, Villager);
		Play.ClickAll(players, "Ok");
		GameObject witch = Play.Of(roles, "La sorcière")[0], wolf = Play.Of(roles, Wolf)[0], villager = Play.Of(roles, Villager)[0];

		Play.Until(wolf, "Candidats");
		Play.Click(wolf, play.Pseudos[villager]);
		Play.Until(witch, "Cette Personne est morte:\n" + play.Pseudos[villager]);
		Play.Click(witch, "Ressusciter cette personne");
		Play.Click(witch, "Valider");
		Play.Until(villager, "Personne n'est mort.");
		Play.ClickAll(players, "Ok");

		Play.Until(villager, "Candidats");
		Play.ClickAll(players, "[ Personne ]");
		Play.Until(villager, "Personne n'est mort.");
		Play.ClickAll(players, "Ok");

		Play.Until(wolf, "Candidats");
		Play.Click(wolf, play.Pseudos[villager]);
		Play.Until(witch, "Potion de poison");
		Assert.DoesNotContain("Ressusciter", Play.Screen(witch));
		// The villager stays dead from the second night and the wolf is poisoned, leaving the
		// witch alone, so the villagers win.
		Play.Click(witch, play.Pseudos[wolf]);
		Play.Click(witch, "Valider");
		Play.Until(witch, "empoisonné par la sorcière");
		Play.ClickAll(players, "Ok");
		Play.Until(witch, "Les villageois ont gagnés.");
	}

	[Fact]
	public void PhaseShowsItsCountdownAndEndsWhenNobodyAnswers()
	{
		Play play = new Play();
		GameObject[] players = play.Players("Alice", "Bobby", "Carole");
		Dictionary<GameObject, string> roles = Play.StartGame(players[0], players, Wolf, Villager, Villager);
		Play.Until(players[0], "0 : 14");
		// With no Ok at all, the start phase must end on its own; frames of 0.04 s let up to 120 s
		// of game time pass (3000 × 0.04) before Until fails.
		Play.Until(Play.Of(roles, Wolf)[0], "Candidats", 0.04f);
	}
}
