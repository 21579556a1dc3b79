/*
 * Adds two vote panels to the chat screen: a table of who voted for whom, and a list of
 * candidates. A click sends a GameVoteBallotPacket at once, so changing one's mind just sends a
 * new ballot. myVote only remembers the last click, for the label at the bottom.
 */
using UnityEngine;

public class GUIGameVote : GUIGameWithChat
{
	Vector2 scrollSubmits;
	Vector2 scrollOptions;

	string myVote = "";

	public GUIGameVote(RemoteServerInfos server, string raisonDuVote) : base(server, raisonDuVote) { }

	public override void DrawGui(GameObject gameInst)
	{
		base.DrawGui(gameInst);

		// Liste des votes
		GUI.Box(GUIUtils.AlignOnGrid(3, 7, 15, 2), "Votes");
		GUI.Box(GUIUtils.AlignOnGrid(3, 9, 15, 6), "");

		// The table is drawn only when both voters and submits are present.
		if(infos.GameVoteSubmits != null && infos.GameVoteVoters != null)
		{
			scrollSubmits = GUI.BeginScrollView(GUIUtils.AlignOnGrid(4, 9, 14, 6), scrollSubmits, GUIUtils.AlignOnGrid(0, 0, 13, infos.GameVoteVoters.Length * 2));

			int nextY = 0;
			foreach(string voterName in infos.GameVoteVoters)
			{
				GUI.Label(GUIUtils.AlignOnGrid(0, nextY, 5, 2), voterName);

				GUI.Label(GUIUtils.AlignOnGrid(5, nextY, 3, 2), "->", GUIUtils.LabelCenter);

				// A voter with no entry in GameVoteSubmits is shown as a question mark.
				string submitName = infos.GameVoteSubmits.ContainsKey(voterName)? infos.GameVoteSubmits[voterName]: "?";

				GUI.Label(GUIUtils.AlignOnGrid(8, nextY, 5, 2), submitName, GUIUtils.LabelRight);

				nextY += 2;
			}

			GUI.EndScrollView();
		}

		// Liste des options du vote
		GUI.Box(GUIUtils.AlignOnGrid(3, 16, 15, 2), "Candidats");
		GUI.Box(GUIUtils.AlignOnGrid(3, 18, 15, 18), "");

		if(infos.GameVoteOptions != null)
		{
			scrollOptions = GUI.BeginScrollView(GUIUtils.AlignOnGrid(4, 19, 14, 16), scrollOptions, GUIUtils.AlignOnGrid(0, 0, 13, infos.GameVoteOptions.Length * 3 + 2));

			// "[ Personne ]" sends an empty name, which is a ballot for no one.
			if(GUI.Button(GUIUtils.AlignOnGrid(0, 0, 13, 2), "[ Personne ]"))
			{
				myVote = "";
				gameInst.SendMessage("LG_Client_SendPacket", new GameVoteBallotPacket(""));
			}

			int nextButtonY = 3;
			foreach(string option in infos.GameVoteOptions)
			{
				// The player's own name is never offered. Rows stack 3 grid cells apart, after the
				// button at 0.
				if(option != infos.Pseudo)
				{
					if(GUI.Button(GUIUtils.AlignOnGrid(0, nextButtonY, 13, 2), option))
					{
						myVote = option;
						gameInst.SendMessage("LG_Client_SendPacket", new GameVoteBallotPacket(option));
					}
					nextButtonY += 3;
				}
			}

			GUI.EndScrollView();
		}
		
		// Label de selection
		GUI.Box(GUIUtils.AlignOnGrid(3,37,15,2), myVote);
	}
}
