using UnityEngine;

public class GUIGameLogin : GUIGame
{
	private bool needPassword;
	private string pseudo = "";
	private string password = "";
	private bool responseSended = false;

	public GUIGameLogin(bool needPassword)
	{
		this.needPassword = needPassword;
	}

	/// <summary>
	/// The host's own client: the preset password is sent without being asked.
	/// </summary>
	public GUIGameLogin(string presetPassword)
	{
		this.password = presetPassword;
	}

	public void DrawGui(GameObject gameInst)
	{
		if(responseSended)
		{
			GUI.Box(GUIUtils.AlignOnGrid(14, 18, 14, 2), "En attente du serveur...");
			return;
		}

		GUI.Label(GUIUtils.AlignOnGrid(14, 12, 14, 2), "Pseudo:");
		pseudo = GUI.TextField(GUIUtils.AlignOnGrid(14, 14, 14, 2), pseudo);

		if(needPassword)
		{
			GUI.Label(GUIUtils.AlignOnGrid(14, 17, 14, 2), "Mot de passe:");
			password = GUI.TextField(GUIUtils.AlignOnGrid(14, 19, 14, 2), password);
		}

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 23, 14, 2), "Connexion"))
		{
			// Sent once; the server answers with the lobby or an error.
			responseSended = true;
			gameInst.SendMessage("LG_Client_SendPacket", new LoginResponsePacket(pseudo, password));
		}
	}
}
