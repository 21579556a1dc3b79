/*
 * Draws one fixed box saying the client is connecting; it reads no input.
 */
using UnityEngine;

public class GUIGameLoading : GUIGame
{
	public void DrawGui(GameObject gameInst)
	{
		GUI.Box(GUIUtils.AlignOnGrid(11, 18, 20, 4), "Connexion au serveur en cours...", GUIUtils.LargeTextBox);
	}
}
