/*
 * Lobby shown before a game starts. It lists the connected players, with the host starred and
 * their pings shown while F2 is held. Once infos.GameSessionReady is true, Jouer switches the GUI
 * to the deck choice screen. Until then, a box says what is still missing.
 */
using UnityEngine;

public class GUIGameWaitingSession : GUIGameWithChat, GUIUpdatable
{
	bool showPing = false;
	Vector2 scrollPlayersPosition;

	float timer;

	public GUIGameWaitingSession(RemoteServerInfos infos) : base(infos, "Bienvenue dans le jeu \"Loup Garou\" développé par Paul Moreau.")
	{
	}

	public override void DrawGui(GameObject gameInst)
	{
		base.DrawGui(gameInst);

		// Liste des joueurs
		GUI.Box(GUIUtils.AlignOnGrid(3, 7, 10, 2), "Liste des joueurs");
		GUI.Box(GUIUtils.AlignOnGrid(13, 7, 5, 2), infos.Players.Count + " / 6 (min)");
		GUI.Box(GUIUtils.AlignOnGrid(3, 9, 15, 27), "");

		scrollPlayersPosition = GUI.BeginScrollView(GUIUtils.AlignOnGrid(3, 9, 15, 27), scrollPlayersPosition, GUIUtils.AlignOnGrid(0, 0, 14, infos.Players.Count * 2));

		int nextY = 0;
		foreach(RemotePlayerInfos player in infos.Players)
		{
			GUI.Label(GUIUtils.AlignOnGrid(1, nextY, 9, 2), (player.Hote?"* ":"") + player.Pseudo);

			if(showPing)
			{
				GUI.Label(GUIUtils.AlignOnGrid(11, nextY, 3, 2), Mathf.Round(player.Ping) + " ms", GUIUtils.LabelRight);
			}

			nextY += 2;
		}

		GUI.EndScrollView();

		// Boutton
		if(infos.GameSessionReady)
		{
			if(GUI.Button(GUIUtils.AlignOnGrid(3, 37, 15, 2), "Jouer"))
			{
				gameInst.SendMessage("LG_GUI_SetGUI", new GUIGameChooseDeck(infos));
			}
		}
		else
		{
			// With 4 players this reads "En attente de joueurs: 2". From 6 players on, the screen
			// waits on the host.
			string label = infos.Players.Count >= 6? "En attente de l'hôte.": "En attente de joueurs: " + (6 - infos.Players.Count);
			GUI.Box(GUIUtils.AlignOnGrid(3, 37, 15, 2), label);
		}
	}

	public void UpdateGUI(GameObject gameInst)
	{
		if(Input.GetKeyDown(KeyCode.F2))
		{
			// Resetting timer to 0 lets the elapsed check below pass in this same frame, so the
			// first ping request goes out at once. After that, one goes out every 2.5 s while F2
			// stays held.
			timer = 0;
			showPing = true;
		}

		if(Input.GetKey(KeyCode.F2) && (Time.time - timer) > 2.5f)
		{
			timer = Time.time;
			gameInst.SendMessage("LG_Client_SendPacket", new PlayerInfosRequest());
		}

		if(Input.GetKeyUp(KeyCode.F2))
		{
			showPing = false;
		}
	}
}
