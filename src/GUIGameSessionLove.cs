/*
 * Announces the two lovers and the grief rule. "Ok" sends no packet; it only sets done, which
 * IsDone reports for this temporary screen.
 */
using UnityEngine;

public class GUIGameSessionLove : GUIGameTemp
{
	private string player1;
	private string player2;
	private bool done = false;

	public GUIGameSessionLove(string player1, string player2)
	{
		this.player1 = player1;
		this.player2 = player2;
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), "Cupidon a frappé.");
		GUI.Box(GUIUtils.AlignOnGrid(3, 15, 36, 4), player1 + " et " + player2 + " sont amoureux.", GUIUtils.LargeTextBox);
		GUI.Label(GUIUtils.AlignOnGrid(3, 20, 36, 2), "Si l'un meurt, l'autre meurt de chagrin.", GUIUtils.LabelCenter);

		if(GUI.Button(GUIUtils.AlignOnGrid(13, 35, 16, 2), "Ok"))
		{
			done = true;
		}
	}

	public bool IsDone()
	{
		return done;
	}
}
