using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A night role's screen: the survivors as buttons, the chosen ones shown, and "Valider", which
/// sends the role's response once, when as many players as needed are chosen.
/// </summary>
public abstract class GUIGameSessionChoice : GUIGameWithChat
{
	private int playersNeeded;
	private bool withSelf;
	private List<string> choosedPlayers = new List<string>();
	private bool responseSended = false;
	private Vector2 scrollPlayers;

	public GUIGameSessionChoice(RemoteServerInfos server, string text, int playersNeeded, bool withSelf) : base(server, text)
	{
		this.playersNeeded = playersNeeded;
		this.withSelf = withSelf;
	}

	protected abstract Packet Response(List<string> players);

	public override void DrawGui(GameObject gameInst)
	{
		base.DrawGui(gameInst);

		GUI.Box(GUIUtils.AlignOnGrid(3, 7, 15, 2), "Joueurs");
		GUI.Box(GUIUtils.AlignOnGrid(3, 9, 15, 25), "");

		// Three cells per survivor, as in the witch's poison list.
		scrollPlayers = GUI.BeginScrollView(GUIUtils.AlignOnGrid(4, 10, 14, 23), scrollPlayers, GUIUtils.AlignOnGrid(0, 0, 13, infos.GameSessionSurvivorsName.Length * 3));

		int nextButtonY = 0;
		foreach(string player in infos.GameSessionSurvivorsName)
		{
			if(withSelf || player != infos.Pseudo)
			{
				if(GUI.Button(GUIUtils.AlignOnGrid(0, nextButtonY, 13, 2), player))
				{
					// A second press drops the choice; past the number needed, the oldest choice goes.
					if(!choosedPlayers.Remove(player))
					{
						choosedPlayers.Add(player);
						if(choosedPlayers.Count > playersNeeded)
							choosedPlayers.RemoveAt(0);
					}
				}
				nextButtonY += 3;
			}
		}

		GUI.EndScrollView();

		GUI.Box(GUIUtils.AlignOnGrid(3, 34, 15, 2), choosedPlayers.Count > 0? string.Join(" + ", choosedPlayers): "[ Personne ]");

		if(responseSended)
		{
			GUI.Box(GUIUtils.AlignOnGrid(3, 37, 15, 2), "En attente");
		}
		else if(GUI.Button(GUIUtils.AlignOnGrid(3, 37, 15, 2), "Valider") && choosedPlayers.Count == playersNeeded)
		{
			responseSended = true;
			gameInst.SendMessage("LG_Client_SendPacket", Response(choosedPlayers));
		}
	}
}
