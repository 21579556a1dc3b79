/*
 * Lets the player build the session's deck: every role starts at zero, and its count goes up with
 * "+" and down with "-". On each draw the counts are expanded into a list of cards. The "Cartes"
 * total shows that list, and "Lancer" sends that same list. "Retour" instead sends a new
 * waiting-session screen to the game object's LG_GUI_SetGUI receivers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GUIGameChooseDeck : GUIGame
{
	RemoteServerInfos infos;
	/// <summary>
	/// The constructor sets every key of LGDeck.Names to zero, so deck[role] in DrawGui finds each
	/// role.
	/// </summary>
	Dictionary<Role, int> deck = new Dictionary<Role, int>();
	string erreur = "";

	public GUIGameChooseDeck(RemoteServerInfos infos)
	{
		this.infos = infos;
		foreach(Role role in LGDeck.Names.Keys)
		{
			deck[role] = 0;
		}
	}

	public void DrawGui(GameObject gameInst)
	{
		GUI.Box(GUIUtils.AlignOnGrid(3, 3, 36, 3), "Choisis les cartes de la partie.");

		// One column of six cells per role: card, name, then "-", count and "+".
		int x = 3;
		List<Role> cards = new List<Role>();
		foreach(Role role in LGDeck.Names.Keys)
		{
			GUI.DrawTexture(GUIUtils.AlignOnGrid(x, 8, 6, 9), LGDeck.Textures[role]);
			GUI.Label(GUIUtils.AlignOnGrid(x, 18, 6, 2), LGDeck.Names[role], GUIUtils.LabelCenter);

			// The press is ignored at zero, so a count never goes below it; "+" has no upper
			// bound.
			if(GUI.Button(GUIUtils.AlignOnGrid(x, 21, 2, 2), "-") && deck[role] > 0)
			{
				deck[role]--;
			}
			GUI.Box(GUIUtils.AlignOnGrid(x + 2, 21, 2, 2), "" + deck[role]);
			if(GUI.Button(GUIUtils.AlignOnGrid(x + 4, 21, 2, 2), "+"))
			{
				deck[role]++;
			}

			// Expands the counts in the key order of LGDeck.Names: counts 2 and 1 for two roles
			// give [first, first, second].
			for(int i = 0; i < deck[role]; i++)
			{
				cards.Add(role);
			}
			x += 6;
		}

		GUI.Box(GUIUtils.AlignOnGrid(14, 26, 14, 2), "Cartes: " + cards.Count + " / " + infos.Players.Count + " joueurs");
		GUI.Label(GUIUtils.AlignOnGrid(0, 29, 42, 2), erreur, GUIUtils.Error);

		if(GUI.Button(GUIUtils.AlignOnGrid(14, 37, 7, 2), "Retour"))
		{
			gameInst.SendMessage("LG_GUI_SetGUI", new GUIGameWaitingSession(infos));
		}

		if(GUI.Button(GUIUtils.AlignOnGrid(21, 37, 7, 2), "Lancer"))
		{
			// The server deals one card per player, so the deck needs at least that many.
			if(cards.Count < infos.Players.Count)
			{
				// Example: 3 cards for 5 players gives "Il manque 2 carte(s) pour 5 joueurs.";
				// more cards than players is accepted.
				erreur = "Il manque " + (infos.Players.Count - cards.Count) + " carte(s) pour " + infos.Players.Count + " joueurs.";
			}
			else
			{
				gameInst.SendMessage("LG_Client_SendPacket", new GameSessionStartPacket(cards.ToArray()));
			}
		}
	}
}
