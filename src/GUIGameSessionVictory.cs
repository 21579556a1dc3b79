/*
 * Draws the end-of-session screen with the server's victory message, or an empty text when it is
 * null. The Ok button sends one GameSessionEndResponsePacket, and after that a waiting box
 * replaces it.
 */
using UnityEngine;

public class GUIGameSessionVictory : GUIGame
{
	RemoteServerInfos infos;
	bool responseSended = false;

	public GUIGameSessionVictory(RemoteServerInfos infos)
	{
		this.infos = infos;
	}

	public void DrawGui(GameObject gameInst)
	{
		// Victory screen
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), infos.GameSessionVictoryMessage ?? "");

		if(!responseSended)
		{
			if(GUI.Button(GUIUtils.AlignOnGrid(13, 35, 16, 2), "Ok"))
			{
				responseSended = true;
				gameInst.SendMessage("LG_Client_SendPacket", new GameSessionEndResponsePacket());
			}
		}
		else
		{
			GUI.Box(GUIUtils.AlignOnGrid(13, 35, 16, 2), "En attente des autres joueurs");
		}
	}
}
