/*
 * Lets the witch choose whom to revive and whom to poison, on top of the chat screen, and submit
 * both choices at once. Each potion panel appears only while infos reports that potion as still
 * available. Both choices live in fields that persist between frames, and an empty string means no
 * target.
 */
using UnityEngine;

public class GUIGameSessionWitch : GUIGameWithChat
{
	private string killedPlayer = "";
	private string revivedPlayer = "";

	private Vector2 scrollPoison;

	public GUIGameSessionWitch(RemoteServerInfos server) : base(server, "Sorcière, veut tu utiliser une de tes potions ?") { }

	public override void DrawGui(GameObject gameInst)
	{
		base.DrawGui(gameInst);

		// Potion de resurection
		if(infos.GameSessionWitchRevivePotion)
		{
			if(infos.GameSessionDeadSurvivors.Count > 0)
			{
				string deadPlayer = infos.GetFirstDeadSurvivor();

				GUI.Box(GUIUtils.AlignOnGrid(3, 7, 15, 4), "");
				GUI.Label(GUIUtils.AlignOnGrid(3, 7, 15, 2), "Cette Personne est morte:", GUIUtils.LabelCenter);
				GUI.Label(GUIUtils.AlignOnGrid(3, 9, 15, 2), deadPlayer, GUIUtils.LabelCenter);

				if(GUI.Button(GUIUtils.AlignOnGrid(3, 11, 15, 2), revivedPlayer != ""? "Annuler": "Ressusciter cette personne"))
				{
					// A second click clears the choice, so Annuler and Ressusciter share this one
					// button.
					revivedPlayer = revivedPlayer != ""? "": deadPlayer;
				}
			}
			else
			{
				GUI.Box(GUIUtils.AlignOnGrid(3, 7, 15, 2), "Personne n'est mort cette nuit.");
			}
		}

		// Potion de poison
		if(infos.GameSessionWitchKillPotion)
		{
			GUI.Box(GUIUtils.AlignOnGrid(3, 14, 15, 2), "Potion de poison");
			GUI.Box(GUIUtils.AlignOnGrid(3, 16, 15, 18), "");

			scrollPoison = GUI.BeginScrollView(GUIUtils.AlignOnGrid(4, 16, 14, 18), scrollPoison, GUIUtils.AlignOnGrid(0, 0, 13, infos.GameSessionSurvivorsName.Length * 3 + 2));

			if(GUI.Button(GUIUtils.AlignOnGrid(0, 0, 13, 2), "[ Personne ]"))
			{
				killedPlayer = "";
			}

			int nextButtonY = 3;
			foreach(string player in infos.GameSessionSurvivorsName)
			{
				// The witch and players already dead are left out. nextButtonY advances only for
				// shown buttons, so the list has no gaps, but the scroll content height is sized
				// for every survivor.
				if(player != infos.Pseudo && !infos.GameSessionDeadSurvivors.ContainsKey(player))
				{
					if(GUI.Button(GUIUtils.AlignOnGrid(0, nextButtonY, 13, 2), player))
					{
						killedPlayer = player;
					}
					nextButtonY += 3;
				}
			}

			GUI.EndScrollView();

			GUI.Box(GUIUtils.AlignOnGrid(3, 34, 15, 2), killedPlayer != ""? killedPlayer: "[ Personne ]");
		}

		// Valider sends both choices together, whether or not either was set.
		if(GUI.Button(GUIUtils.AlignOnGrid(3, 37, 15, 2), "Valider"))
		{
			gameInst.SendMessage("LG_Client_SendPacket", new GameSessionWitchResponsePacket(killedPlayer, revivedPlayer));
		}
	}
}
