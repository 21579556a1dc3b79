/*
 * Tests the main menu and its host and join forms before any login. It covers the version line,
 * errors for bad ports, hosting on a taken port or at a name instead of an IP address, joining
 * where nothing listens, and the sky's turning.
 */
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsVersionOpensFormsAndQuits()
	{
		Play play = new Play();
		Play.Frames(1);
		Assert.Contains("Version: " + Application.version, Play.Screen(play.Menu));
		Play.Click(play.Menu, "Heberger");
		Assert.Contains("Mot de passe du serveur:", Play.Screen(play.Menu));
		Play.Click(play.Menu, "Retour");
		Play.Click(play.Menu, "Rejoindre");
		Assert.Contains("Adresse du serveur:", Play.Screen(play.Menu));
		Play.Click(play.Menu, "Retour");
		Assert.False(Engine.Quitting);
		Play.Click(play.Menu, "Quitter");
		Assert.True(Engine.Quitting);
	}

	/// <summary>
	/// Field 1 takes the address and field 2 the port; clicking the form's own button again submits
	/// it.
	/// </summary>
	[Theory]
	[InlineData("Heberger", "abc", "contient des caractere non numerique")]
	[InlineData("Rejoindre", "70000", "au dessus du maximum de 65535")]
	[InlineData("Rejoindre", "-1", "en dessous du minimum de 0")]
	public void BadPortShowsErrorAndRetourKeepsTheForm(string form, string port, string error)
	{
		Play play = new Play();
		Play.Frames(1);
		Play.Click(play.Menu, form);
		Play.Type(play.Menu, 1, "localhost");
		Play.Type(play.Menu, 2, port);
		Play.Click(play.Menu, form);
		Assert.Contains(error, Play.Screen(play.Menu));
		// Retour after the error keeps the typed values, shown as "[n] «value»" on the form.
		Play.Click(play.Menu, "Retour");
		Assert.Contains("[1] «localhost»\n", Play.Screen(play.Menu));
		Assert.Contains("[2] «" + port + "»\n", Play.Screen(play.Menu));
	}

	[Fact]
	public void HostListensAndLogsInWithItsPresetPassword()
	{
		Play play = new Play();
		GameObject host = play.Host(null, "secret");
		Play.Until(host, "Pseudo:");
		Assert.DoesNotContain("Mot de passe", Play.Screen(host));
		Play.Login(host, "Alice", null);
		Play.Until(host, "* Alice");
		Assert.Contains("1 / 6 (min)", Play.Screen(host));
	}

	[Fact]
	public void HostingOnAPortInUseOrABadAddressShowsTheErrorAndRetourBringsTheMenuBack()
	{
		Play play = new Play();
		// Holding the free port on loopback makes the host's listen fail.
		TcpListener taken = new TcpListener(IPAddress.Loopback, play.Port);
		taken.Start();
		try
		{
			Play.Frames(1);
			Play.Click(play.Menu, "Heberger");
			Play.Type(play.Menu, 2, "" + play.Port);
			Play.Click(play.Menu, "Heberger");
			GameObject game = play.NewestGame();
			Play.Until(game, "Retour");
			Assert.False(play.Menu.activeSelf);
			Play.Click(game, "Retour");
			Assert.True(play.Menu.activeSelf);
			// Retour after the failure removes the failed Game object from the scene.
			Assert.DoesNotContain(game, Engine.Scene);

			// The form keeps the taken port; typing "localhost" as the address makes hosting fail
			// on the address instead.
			Play.Type(play.Menu, 1, "localhost");
			Play.Click(play.Menu, "Heberger");
			Play.Until(play.NewestGame(), "invalid IP address");
		}
		finally
		{
			taken.Stop();
		}
	}

	[Fact]
	public void JoiningWhereNothingListensShowsTheConnectionError()
	{
		Play play = new Play();
		// FreePort released its listener, so nothing listens on Play.Port and the join is refused.
		GameObject game = play.Join(null);
		Play.Until(game, "Retour");
		Assert.Contains("refused", Play.Screen(game));
	}

	[Fact]
	public void SkyTurnsByItselfInTheLobbyAndStopsAtTheLastPhaseAsked()
	{
		Play play = new Play();
		GameObject host = play.Host("Alice");
		Play.Until(host, "* Alice");
		string sky = Play.Sky();
		Play.Frames(10);
		Assert.NotEqual(sky, Play.Sky());

		// Night comes while the sky still turns to day: it ends at night.
		host.SendMessage("LG_DayNight_Manual", true);
		Play.Frames(50);
		host.SendMessage("LG_DayNight_Manual", false);
		Play.Frames(110);
		Assert.StartsWith("Ciel 120° ", Play.Sky());
	}
}
