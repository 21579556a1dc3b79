/*
 * Asks for one other player and answers with that name in a thief response. The base calls
 * Response only once exactly one name is chosen.
 */
using System.Collections.Generic;

public class GUIGameSessionThief : GUIGameSessionChoice
{
	// The thief cannot rob himself.
	public GUIGameSessionThief(RemoteServerInfos server) : base(server, "Voleur, choisis le joueur dont tu veux prendre la carte.", 1, false) { }

	protected override Packet Response(List<string> players)
	{
		return new GameSessionThiefResponsePacket(players[0]);
	}
}
