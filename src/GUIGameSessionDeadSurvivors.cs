/*
 * Lists who died, with each dead player's role name from LGDeck and a cause picked by death
 * reason. "Ok" sends one GameSessionDeadResponsePacket, then turns into a box saying the other
 * players are awaited. The title text reaches GUIGameWithChat through the constructor.
 */
using UnityEngine;

public class GUIGameSessionDeadSurvivors : GUIGameWithChat
{
	// Indexed by DeathReason: LG_KILL, VILLAGER_KILL, WITCH_KILL, INCOUPLE_KILL, HUNTER_KILL, NONE.
	private static readonly string[] causes = { "dévoré par les loups-garous", "éliminé par le village", "empoisonné par la sorcière", "mort de chagrin, en couple", "abattu par le chasseur", "" };

	/// <summary>
	/// Set on the first "Ok", so the packet is sent once.
	/// </summary>
	private bool responseSended = false;

	public GUIGameSessionDeadSurvivors(RemoteServerInfos server, string text) : base(server, text) { }

	public override void DrawGui(GameObject gameInst)
	{
		base.DrawGui(gameInst);

		GUI.Box(GUIUtils.AlignOnGrid(3, 7, 15, 2), "Morts");
		GUI.Box(GUIUtils.AlignOnGrid(3, 9, 15, 25), "");

		// A null map is handled like an empty one.
		if(infos.GameSessionDeadSurvivors == null || infos.GameSessionDeadSurvivors.Count == 0)
		{
			GUI.Label(GUIUtils.AlignOnGrid(4, 10, 13, 2), "Personne n'est mort.");
		}
		else
		{
			// Each death takes five rows: the name and role, the cause two rows lower, then a gap.
			// The second death starts at row 15.
			int nextY = 10;
			foreach(string player in infos.GameSessionDeadSurvivors.Keys)
			{
				DeadInfos dead = infos.GameSessionDeadSurvivors[player];
				GUI.Label(GUIUtils.AlignOnGrid(4, nextY, 13, 2), player + ": " + LGDeck.Names[dead.Role]);
				GUI.Label(GUIUtils.AlignOnGrid(4, nextY + 2, 13, 2), causes[(int)dead.Reason], GUIUtils.LabelRight);
				nextY += 5;
			}
		}

		if(!responseSended)
		{
			if(GUI.Button(GUIUtils.AlignOnGrid(3, 37, 15, 2), "Ok"))
			{
				responseSended = true;
				gameInst.SendMessage("LG_Client_SendPacket", new GameSessionDeadResponsePacket());
			}
		}
		else
		{
			GUI.Box(GUIUtils.AlignOnGrid(3, 37, 15, 2), "En attente des autres joueurs");
		}
	}
}
