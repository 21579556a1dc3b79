/*
 * Join menu that edits the server address and port. On Rejoindre it either shows an error screen
 * that returns here, or asks the menu object to start a client connection with a new Guid.
 */
using System;
using UnityEngine;

public class GUIMenuConnexion : GUIMenu
{
	public string Port = "29965";
	public string Adresse = "127.0.0.1";

	public void DrawGui(GameObject menuInst)
	{
		GUI.Label(GUIUtils.AlignOnGrid(14, 15, 14, 2), "Adresse du serveur:");
		Adresse = GUI.TextField(GUIUtils.AlignOnGrid(14, 17, 14, 2), "" + Adresse);

		GUI.Label(GUIUtils.AlignOnGrid(14, 20, 14, 2), "Port:");
		Port = GUI.TextField(GUIUtils.AlignOnGrid(14, 22, 14, 2), "" + Port);

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 27, 7, 2), "Retour"))
		{
			menuInst.SendMessage("LG_Menu_SetGUI", new GUIMenuMain());
		}

		if(GUI.Button(GUIUtils.AlignOnGrid(21, 27, 7, 2), "Rejoindre"))
		{
			// The port must parse to a value from 0 to 65535. On failure the error screen keeps
			// this instance, so the typed values survive going back.
			string resultParse = GUIUtils.TestParseInt(Port, 0, UInt16.MaxValue);
			if(resultParse != null)
			{
				menuInst.SendMessage("LG_Menu_SetGUI", new GUIMenuErreur(resultParse, this));
				return;
			}

			GameParameters.ConnexionParam connexionParams = GameParameters.CreateConnexionParams(Adresse, System.Int32.Parse(Port), Guid.NewGuid());
			menuInst.SendMessage("LG_Menu_CreateGameConnexion", connexionParams);
		}
	}
}
