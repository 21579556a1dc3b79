/*
 * Asks for exactly one other player, leaving one's own name out. It answers with that name in a
 * fortuneteller response packet.
 */
using System.Collections.Generic;

public class GUIGameSessionFortuneteller : GUIGameSessionChoice
{
	public GUIGameSessionFortuneteller(RemoteServerInfos server) : base(server, "Voyante, choisis le joueur dont tu veux connaître la carte.", 1, false) { }

	protected override Packet Response(List<string> players)
	{
		return new GameSessionFortunetellerResponsePacket(players[0]);
	}
}
