/*
 * Tests the lobby through Play: logging in with password and pseudo checks, the version check, the
 * player list with its pings and the host's Jouer button, the chat, the Escape menu, and timeouts
 * on either side. Each test hosts on a fresh free port and joins as further players, then waits
 * for text on their screens.
 */
using UnityEngine;
using Xunit;

public class LobbyTests
{
	[Fact]
	public void JoinerTypesThePasswordAndAWrongOneIsRefused()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice", "secret");
		GameObject wrong = play.Join("Bobby", "nope");
		Play.Until(wrong, "Mauvais mot de passe, retente ta chance.");
		// Retour after a refused login brings the main menu back, where a new Join can start.
		Play.Click(wrong, "Retour");
		Assert.True(play.Menu.activeSelf);

		GameObject bob = play.Join("Bobby", "secret");
		Play.Until(bob, "Bobby");
		Play.Until(host, "Bobby");
		Assert.Contains("* Alice", Play.Screen(bob));
	}

	[Fact]
	public void ServerWithoutPasswordAsksForNone()
	{
		Play play = new Play();
		play.Host("Alice");
		// Join with no pseudo stops at the login form, so its fields can be checked.
		GameObject bob = play.Join(null);
		Play.Until(bob, "Pseudo:");
		Assert.DoesNotContain("Mot de passe", Play.Screen(bob));
	}

	[Theory]
	[InlineData("Bob", "Pseudo trop court.")]
	[InlineData("Habite", "La tienne est trop courte")]
	[InlineData("Alice", "Pseudo déja utilisé par un autre joueur.")]
	public void PseudoRulesAreChecked(string pseudo, string error)
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		Play.Until(host, "* Alice");
		GameObject bob = play.Join(pseudo);
		Play.Until(bob, error);
		Play.Click(bob, "Retour");
		Assert.True(play.Menu.activeSelf);
	}

	[Fact]
	public void ClientOfAnotherVersionSeesTheVersionError()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		Play.Until(host, "* Alice");
		string version = Application.version;
		// Application.version is shared, so it is changed only around Join and restored before
		// waiting; the join thus goes out as 0.9.0 while the host keeps the real version.
		Application.version = "0.9.0";
		GameObject old = play.Join(null);
		Application.version = version;
		Play.Until(old, "Le serveur utilise la version " + version);
		Assert.Contains("https://downloads.example/game", Play.Screen(old));
		Play.Click(old, "Retour");
		Assert.True(play.Menu.activeSelf);
	}

	[Fact]
	public void LobbyListsPlayersShowsPingsAndGivesTheHostJouer()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		Play.Until(host, "En attente de joueurs: 5");
		Assert.DoesNotContain("Jouer", Play.Screen(host));
		GameObject bob = play.Join("Bobby");
		Play.Until(host, "[3] Jouer");
		Play.Until(bob, "2 / 6 (min)");
		Assert.DoesNotContain("Jouer", Play.Screen(bob));

		// F2 goes to the shared input: one press shows pings in ms, a second press hides them
		// again.
		Engine.Press(KeyCode.F2);
		Play.Until(host, " ms");
		Engine.Press(KeyCode.F2);
		Play.Frames(2);
		Assert.DoesNotContain(" ms", Play.Screen(host));

		Engine.Press(KeyCode.Escape);
		Play.Frames(2);
		Play.Click(bob, "Déconnexion");
		Play.Click(host, "Reprendre le jeu");
		Play.Until(host, "En attente de joueurs: 5");
		Assert.DoesNotContain("Bobby", Play.Screen(host));
	}

	[Fact]
	public void ChatReachesEveryPlayerAndAnEmptyMessageIsNotSent()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		GameObject bob = play.Join("Bobby");
		Play.Until(host, "Bobby");
		// Envoyer on an empty field sends nothing: only one message from Bobby may appear.
		Play.Click(bob, "Envoyer");
		Play.Type(bob, 1, "Bonjour");
		Play.Click(bob, "Envoyer");
		Play.Until(host, "] Bobby\nBonjour");
		Play.Until(bob, "Bobby [");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(Play.Screen(host), "\\] Bobby\n"));

		GameObject carol = play.Join("Carole");
		Play.Until(carol, "Bonjour");
	}

	[Fact]
	public void EscapeMenuResumesOrDisconnectsAndTheHostCanHostAgain()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		GameObject bob = play.Join("Bobby");
		Play.Until(host, "Bobby");
		Engine.Press(KeyCode.Escape);
		Play.Frames(2);
		Play.Click(bob, "Reprendre le jeu");
		Assert.Contains("Liste des joueurs", Play.Screen(bob));

		Play.Click(host, "Déconnexion");
		Assert.True(play.Menu.activeSelf);
		Play.Until(bob, "Le serveur à mis fin a la connexion.");

		GameObject again = play.Host("Alice");
		Play.Until(again, "* Alice");
	}

	[Fact]
	public void SilentClientIsDroppedAndASilentServerIsLost()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		GameObject bob = play.Join("Bobby");
		GameObject carol = play.Join("Carole");
		Play.Until(host, "Carole");
		bob.SetActive(false);
		// 500 frames of 0.03 s give 15 s of game time with Bobby inactive, after which the host
		// must have dropped him and kept Carole.
		Play.Frames(500, 0.03f);
		Play.Until(host, "2 / 6 (min)");
		Assert.DoesNotContain("Bobby", Play.Screen(host));
		Assert.Contains("Carole", Play.Screen(host));

		host.SetActive(false);
		// With the host inactive, frames of 0.1 s let up to 300 s pass before Carole must report
		// the lost server.
		Play.Until(carol, "Connexion avec le serveur perdu.", 0.1f);
	}
}
