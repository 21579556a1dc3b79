// Does the Unity host's part, no more: the assets and the scene that the engine would load (the
// textures are blank placeholders), then the frame loop in the terminal, with typed commands in
// place of the mouse and keyboard.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	/// <summary>Fills the assets and the scene: the sky, and the Menu object. Returns the Menu.</summary>
	public static GameObject Build()
	{
		Engine.Clear();
		Application.version = typeof(Program).Assembly.GetName().Version.ToString(3);

		Engine.AddAsset("DefaultSkin", new GUISkin());
		foreach(string texture in new[] { "Cupidon", "Voyante", "Sorciere", "Voleur", "Villageoi", "LoupGarou" })
		{
			Engine.AddAsset("Textures/" + texture, new Texture2D(1, 1) { name = texture });
		}

		GameObject sky = new GameObject("Ciel");
		SpriteRenderer skyRenderer = (SpriteRenderer)sky.AddComponent(typeof(SpriteRenderer));

		GameObject game = new GameObject("Game");
		game.AddComponent(typeof(GameNetworkScript));
		game.AddComponent(typeof(GameGUIScript));
		DayNightManagerScript dayNight = (DayNightManagerScript)game.AddComponent(typeof(DayNightManagerScript));
		dayNight.rotor = sky.transform;
		dayNight.objectsRenders = new[] { skyRenderer };
		Engine.AddAsset("Prefabs/Game", game);

		GameObject remoteClient = new GameObject("RemoteClient") { tag = "RemoteClient" };
		remoteClient.AddComponent(typeof(RemoteClientScript));
		Engine.AddAsset("Prefabs/RemoteClient", remoteClient);

		GameObject menu = new GameObject("Menu") { tag = "Menu" };
		menu.AddComponent(typeof(MenuGUIScript));
		return menu;
	}

	/// <summary>
	/// About 30 frames a second; the screen is printed again when it changes, at most twice a second.
	/// Typed lines: "N" clicks control N, "N text" types into field N, "esc" and "f2" press those keys.
	/// </summary>
	public static void Main()
	{
		Build();

		ConcurrentQueue<string> typed = new ConcurrentQueue<string>();
		bool inputEnded = false;
		new Thread(() =>
		{
			string line;
			while((line = Console.ReadLine()) != null)
				typed.Enqueue(line);
			inputEnded = true;
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double lastFrame = 0, lastPrint = -1;
		string printed = null;
		while(!Engine.Quitting && !(inputEnded && typed.IsEmpty))
		{
			while(typed.TryDequeue(out string command))
			{
				int space = command.IndexOf(' ');
				if(command.Trim() == "esc")
					Engine.Press(KeyCode.Escape);
				else if(command.Trim() == "f2")
					Engine.Press(KeyCode.F2);
				else if(space < 0 && int.TryParse(command.Trim(), out int control))
					Engine.Click(null, control);
				else if(space > 0 && int.TryParse(command.Substring(0, space), out control))
					Engine.Type(null, control, command.Substring(space + 1));
			}

			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame((float)(now - lastFrame));
			lastFrame = now;

			string screen = Engine.Screen();
			if(screen != printed && now - lastPrint >= 0.5)
			{
				Console.Write("\u001b[2J\u001b[H" + screen + "\n> ");
				printed = screen;
				lastPrint = now;
			}
			Thread.Sleep(33);
		}
	}
}
