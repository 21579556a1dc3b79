/*
 * Base screen for the in-game views: an animated header and a chat panel on the right. Subclasses
 * call this DrawGui and then add their own controls on the left. Typed text goes to the server as
 * a GameChatMessageClientPacket and is not added to the local list here. Shown messages come only
 * from infos.GameChatMessages.
 */
using System.Collections;
using UnityEngine;

public abstract class GUIGameWithChat : GUIGame, GUIAnimate
{
	protected RemoteServerInfos infos;

	private string welcomeGuiMessageFinal;
	/// <summary>
	/// Starts empty. StepByStepAnimation fills it one character every 0.05 s, and DrawGui shows
	/// whatever has been added so far.
	/// </summary>
	private string welcomeGuiMessage = "";

	private string message = "";
	private Vector2 scrollMessagesPosition = Vector2.zero;

	public GUIGameWithChat(RemoteServerInfos infos, string welcomeGuiMessage)
	{
		this.infos = infos;
		this.welcomeGuiMessageFinal = welcomeGuiMessage;
	}

	public virtual void DrawGui(GameObject gameInst)
	{
		// AnimatedGui
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), welcomeGuiMessage);

		// Messages
		GUI.Box(GUIUtils.AlignOnGrid(21, 7, 18, 2), "Messages");
		GUI.Box(GUIUtils.AlignOnGrid(21, 9, 18, 30), "");
		scrollMessagesPosition = GUI.BeginScrollView(GUIUtils.AlignOnGrid(22, 10, 17, 26), scrollMessagesPosition, GUIUtils.AlignOnGrid(0, 0, 16, infos.GameChatMessages.Count * 8));

		int nextY = 0;
		foreach(GameChatMessage message in infos.GameChatMessages)
		{
			GUI.Box(GUIUtils.AlignOnGrid(0, nextY, 16, 8), "");

			// The player's own messages put the time after the name and align right, while others
			// put the time first.
			string senderLabel = message.Sender == infos.Pseudo? (message.Sender + " [" + message.Time + "]"): ("[" + message.Time + "] " + message.Sender);

			GUIStyle senderStyle = message.Sender == infos.Pseudo? GUIUtils.LabelRight: GUIUtils.LGSkin.label;

			GUI.Label(GUIUtils.AlignOnGrid(0, nextY, 16, 2), senderLabel, senderStyle);
			GUI.Label(GUIUtils.AlignOnGrid(1, nextY + 2, 14, 6), message.Message);
			nextY += 8;
		}

		GUI.EndScrollView();

		message = GUI.TextField(GUIUtils.AlignOnGrid(21,37,14,2), message, 160);

		// An empty field sends nothing. The field is cleared after each send.
		if(GUI.Button(GUIUtils.AlignOnGrid(35,37,4,2), "Envoyer") && message != "")
		{
			System.DateTime date = System.DateTime.Now;

			GameChatMessage mes = new GameChatMessage();
			mes.Message = message;
			mes.Sender = infos.Pseudo;
			// Fields are not zero-padded, so 9:05:03 is written 9:5:3.
			mes.Time = "" + date.Hour + ":" + date.Minute + ":" + date.Second;

			gameInst.SendMessage("LG_Client_SendPacket", new GameChatMessageClientPacket(mes));
			
			message = "";
		}
	}

	public IEnumerator StepByStepAnimation()
	{
		foreach(char t in welcomeGuiMessageFinal)
		{
			welcomeGuiMessage += t;
			yield return new WaitForSeconds(0.05f);
		}
	}
}
