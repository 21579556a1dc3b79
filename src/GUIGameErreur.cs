using UnityEngine;

public class GUIGameErreur : GUIGame
{
	private string erreur;

	public GUIGameErreur(string erreur)
	{
		this.erreur = erreur;
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Label(GUIUtils.AlignOnGrid(0, 18, 42, 2), erreur, GUIUtils.Error);

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 21, 14, 2), "Retour"))
		{
			// LG_Game_Stop brings the menu back and destroys the game object.
			gameInst.SendMessage("LG_Game_Stop");
		}
	}
}
