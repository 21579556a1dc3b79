/*
 * Main menu. Its buttons swap the menu object's GUI to a new host or join form, or quit the
 * application. The app version is shown at the bottom right.
 */
using System;
using UnityEngine;

public class GUIMenuMain : GUIMenu
{
	public void DrawGui(GameObject menuInst)
	{
		if(GUI.Button(GUIUtils.AlignOnGrid(14, 15, 14, 2), "Heberger"))
		{
			menuInst.SendMessage("LG_Menu_SetGUI", new GUIMenuHebergement());
		}

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 18, 14, 2), "Rejoindre"))
		{
			menuInst.SendMessage("LG_Menu_SetGUI", new GUIMenuConnexion());
		}

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 23, 14, 2), "Quitter"))
		{
			Application.Quit();
		}

		// Version du jeu
		GUI.Label(GUIUtils.AlignOnGrid(32, 40, 9, 2), "Version: " + Application.version, GUIUtils.LabelRight);
	}
}
