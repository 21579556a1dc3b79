/*
 * Shows this player's card before and after the thief's swap, the old one left and the new one
 * right, each with its name. "Ok" sends no packet and only sets done, which IsDone reports.
 */
using UnityEngine;

public class GUIGameSessionSwapRole : GUIGameTemp
{
	private Role from;
	private Role to;
	private bool done = false;

	public GUIGameSessionSwapRole(Role from, Role to)
	{
		this.from = from;
		this.to = to;
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), "Le voleur a échangé deux cartes.");

		GUI.DrawTexture(GUIUtils.AlignOnGrid(8, 8, 10, 16), LGDeck.Textures[from]);
		GUI.Label(GUIUtils.AlignOnGrid(8, 25, 10, 2), "Tu étais: " + LGDeck.Names[from], GUIUtils.LabelCenter);

		GUI.DrawTexture(GUIUtils.AlignOnGrid(24, 8, 10, 16), LGDeck.Textures[to]);
		GUI.Label(GUIUtils.AlignOnGrid(24, 25, 10, 2), "Tu es: " + LGDeck.Names[to], GUIUtils.LabelCenter);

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
