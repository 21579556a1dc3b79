/*
 * Host menu that edits the address, port and server password. On Heberger it checks the port, then
 * either shows an error screen that returns to this same form or asks the menu object to create a
 * hosted game with a new Guid.
 */
using System;
using UnityEngine;

public class GUIMenuHebergement : GUIMenu
{
	public string adresse = "127.0.0.1";
	public string Port = "29965";
	public string MotDePasse = "";

	public Vector2 scrollViewIP;

	public void DrawGui(GameObject menuInst)
	{
		GUI.Label(GUIUtils.AlignOnGrid(14, 10, 14, 2), "Adresse:");
		adresse = GUI.TextField(GUIUtils.AlignOnGrid(14, 12, 14, 2), "" + adresse);

		GUI.Label(GUIUtils.AlignOnGrid(14, 15, 14, 2), "Port:");
		Port = GUI.TextField(GUIUtils.AlignOnGrid(14, 17, 14, 2), "" + Port);

		GUI.Label(GUIUtils.AlignOnGrid(14, 20, 14, 2), "Mot de passe du serveur:");
		MotDePasse = GUI.TextField(GUIUtils.AlignOnGrid(14, 22, 14, 2), "" + MotDePasse);

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 27, 7, 2), "Retour"))
		{
			menuInst.SendMessage("LG_Menu_SetGUI", new GUIMenuMain());
		}

		if(GUI.Button(GUIUtils.AlignOnGrid(21, 27, 7, 2), "Heberger"))
		{
			// The port must be 0 to 65535. Input such as 70000 or "abc" returns a message, so
			// int.Parse below only runs on valid text.
			string resultParse = GUIUtils.TestParseInt(Port, 0, UInt16.MaxValue);
			if(resultParse != null)
			{
				menuInst.SendMessage("LG_Menu_SetGUI", new GUIMenuErreur(resultParse, this));
				return;
			}

			GameParameters.HebergementParam hebergementParams = GameParameters.CreateHebergementParams(adresse, int.Parse(Port), MotDePasse, Guid.NewGuid());
			menuInst.SendMessage("LG_Menu_CreateGameHebergement", hebergementParams);
		}
	}
}
