/*
 * Shows the player's own card from infos.GameSessionRole. The first "Ok" sends a
 * GameSessionStartResponsePacket, and the button then becomes a box saying the other players are
 * awaited, so the answer goes only once.
 */
using UnityEngine;

public class GUIGameSessionStart : GUIGame
{
	RemoteServerInfos infos;
	bool responseSended = false;

	public GUIGameSessionStart(RemoteServerInfos infos)
	{
		this.infos = infos;
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), "La partie commence, voici ta carte.");

		GUI.DrawTexture(GUIUtils.AlignOnGrid(16, 8, 10, 16), LGDeck.Textures[infos.GameSessionRole]);
		GUI.Label(GUIUtils.AlignOnGrid(3, 25, 36, 2), "Tu es: " + LGDeck.Names[infos.GameSessionRole], GUIUtils.LabelCenter);

		if(!responseSended)
		{
			if(GUI.Button(GUIUtils.AlignOnGrid(13, 35, 16, 2), "Ok"))
			{
				responseSended = true;
				gameInst.SendMessage("LG_Client_SendPacket", new GameSessionStartResponsePacket());
			}
		}
		else
		{
			GUI.Box(GUIUtils.AlignOnGrid(13, 35, 16, 2), "En attente des autres joueurs");
		}
	}
}
