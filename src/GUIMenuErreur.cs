/*
 * Shows an error text with a Retour button that restores the menu passed in, such as the form
 * whose input failed.
 */
using UnityEngine;

public class GUIMenuErreur : GUIMenu
{
	private string erreur;
	private GUIMenu returnGui;

	public GUIMenuErreur(string erreur, GUIMenu returnGui)
	{
		this.erreur = erreur;
		this.returnGui = returnGui;
	}

	public void DrawGui(GameObject menuInst)
	{
		GUI.Label(GUIUtils.AlignOnGrid(0, 18, 42, 2), erreur, GUIUtils.Error);

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 21, 14, 2), "Retour"))
		{
			menuInst.SendMessage("LG_Menu_SetGUI", returnGui);
		}
	}
}
