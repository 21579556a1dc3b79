/*
 * Shows that the server's version differs from Application.version, with the download text given
 * as telechargement. "Retour" sends LG_Game_Stop to the game object.
 */
using UnityEngine;

public class GUIGameErreurVersion : GUIGame
{
	private string serverVersion;
	private string telechargement;

	public GUIGameErreurVersion(string serverVersion, string telechargement)
	{
		this.serverVersion = serverVersion;
		this.telechargement = telechargement;
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Label(GUIUtils.AlignOnGrid(0, 14, 42, 2), "Le serveur utilise la version " + serverVersion + " et ton jeu la version " + Application.version + ".", GUIUtils.Error);
		GUI.Label(GUIUtils.AlignOnGrid(0, 16, 42, 2), "Télécharge la bonne version ici:", GUIUtils.LabelCenter);
		GUI.Label(GUIUtils.AlignOnGrid(0, 18, 42, 2), telechargement, GUIUtils.LabelCenter);

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 21, 14, 2), "Retour"))
		{
			gameInst.SendMessage("LG_Game_Stop");
		}
	}
}
