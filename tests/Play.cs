using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's scene and input: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as its users do, through the scene that example/ builds.</summary>
public class Play
{
	public GameObject Menu = Program.Build();
	public int Port = FreePort();
	public Dictionary<GameObject, string> Pseudos = new Dictionary<GameObject, string>();

	public static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public static string Screen(GameObject obj)
	{
		return Engine.Screen(obj);
	}

	public static void Frames(int count, float deltaTime = 0.02f)
	{
		for(int i = 0; i < count; i++)
		{
			Engine.Frame(deltaTime);
			Thread.Sleep(1);
		}
	}

	/// <summary>Runs frames, letting the network work, until the screen shows the text.</summary>
	public static void Until(GameObject obj, string text, float deltaTime = 0.02f)
	{
		for(int i = 0; i < 3000 && !Screen(obj).Contains(text); i++)
			Frames(1, deltaTime);
		Assert.Contains(text, Screen(obj));
	}

	/// <summary>Waits for the button, clicks it, and lets the screen that it brings be drawn.</summary>
	public static void Click(GameObject obj, string button)
	{
		Until(obj, "] " + button);
		Assert.True(Engine.Click(obj, button), button + " is not on:\n" + Screen(obj));
		Frames(2);
	}

	public static void Type(GameObject obj, int field, string text)
	{
		Engine.Type(obj, field, text);
		Frames(1);
	}

	public GameObject NewestGame()
	{
		return Engine.Scene.Last(o => o.name == "Game");
	}

	public GameObject Host(string pseudo, string password = "")
	{
		Frames(1);
		if(Engine.Click(Menu, "Retour"))
			Frames(2);
		Click(Menu, "Heberger");
		Type(Menu, 2, "" + Port);
		Type(Menu, 3, password);
		Click(Menu, "Heberger");
		GameObject game = NewestGame();
		if(pseudo != null)
			Login(game, pseudo, null);
		Pseudos[game] = pseudo;
		return game;
	}

	public GameObject Join(string pseudo, string password = null)
	{
		Menu.SetActive(true);
		Frames(1);
		if(Engine.Click(Menu, "Retour"))
			Frames(2);
		Click(Menu, "Rejoindre");
		Type(Menu, 2, "" + Port);
		Click(Menu, "Rejoindre");
		GameObject game = NewestGame();
		if(pseudo != null)
			Login(game, pseudo, password);
		Pseudos[game] = pseudo;
		return game;
	}

	public static void Login(GameObject game, string pseudo, string password)
	{
		Until(game, "Pseudo:");
		Type(game, 1, pseudo);
		if(password != null)
			Type(game, 2, password);
		Click(game, "Connexion");
		for(int i = 0; i < 3000 && Screen(game).Contains("En attente du serveur..."); i++)
			Frames(1);
	}

	/// <summary>The host and those who join, as many as there are pseudos, all in the lobby.</summary>
	public GameObject[] Players(params string[] pseudos)
	{
		List<GameObject> players = new List<GameObject> { Host(pseudos[0]) };
		for(int i = 1; i < pseudos.Length; i++)
			players.Add(Join(pseudos[i]));
		foreach(GameObject player in players)
			Until(player, pseudos.Length + " / 6 (min)");
		return players.ToArray();
	}

	public static List<GameObject> Of(Dictionary<GameObject, string> roles, string role)
	{
		return roles.Keys.Where(player => roles[player] == role).ToList();
	}

	public static string Sky()
	{
		return Engine.Screen().Split('\n')[0];
	}

	public static void ClickAll(IEnumerable<GameObject> players, string button)
	{
		foreach(GameObject player in players)
			Click(player, button);
	}

	/// <summary>The leaver quits through the Escape menu; the other players, who see that menu too, resume.</summary>
	public static void Leave(GameObject leaver, IEnumerable<GameObject> players)
	{
		Engine.Press(KeyCode.Escape);
		Frames(2);
		Click(leaver, "Déconnexion");
		ClickAll(players.Where(player => player != leaver), "Reprendre le jeu");
	}

	/// <summary>The host picks the deck and starts; returns each player's role name, from his start screen.</summary>
	public static Dictionary<GameObject, string> StartGame(GameObject host, GameObject[] players, params string[] cards)
	{
		Click(host, "Jouer");
		foreach(string card in cards)
		{
			// Under each card's name: its "-" button, its count, then its "+" button.
			string[] lines = Screen(host).Split('\n');
			string plus = lines[Array.IndexOf(lines, card) + 3];
			Engine.Click(host, int.Parse(plus.Substring(1, plus.IndexOf(']') - 1)));
			Frames(1);
		}
		Click(host, "Lancer");
		Dictionary<GameObject, string> roles = new Dictionary<GameObject, string>();
		foreach(GameObject player in players)
		{
			Until(player, "Tu es: ");
			roles[player] = Screen(player).Split('\n').First(l => l.StartsWith("Tu es: ")).Substring(7);
		}
		return roles;
	}
}
