/*
 * Shows the card that the crystal ball revealed for one player, drawn from LGDeck. "Ok" sends no
 * packet; it only sets done, which IsDone reports to whoever polls this temporary screen.
 */
using UnityEngine;

public class GUIGameSessionDivination : GUIGameTemp
{
	private string player;
	private Role role;
	private bool done = false;

	public GUIGameSessionDivination(string player, Role role)
	{
		this.player = player;
		this.role = role;
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), "La boule de cristal révèle la carte de " + player + ".");

		GUI.DrawTexture(GUIUtils.AlignOnGrid(16, 8, 10, 16), LGDeck.Textures[role]);
		GUI.Label(GUIUtils.AlignOnGrid(3, 25, 36, 2), player + " est: " + LGDeck.Names[role], GUIUtils.LabelCenter);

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
