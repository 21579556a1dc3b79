using System.Collections.Generic;

public class GUIGameSessionCupidon : GUIGameSessionChoice
{
	// Cupidon may choose himself as one of the lovers.
	public GUIGameSessionCupidon(RemoteServerInfos server) : base(server, "Cupidon, choisis les deux amoureux.", 2, true) { }

	protected override Packet Response(List<string> players)
	{
		return new GameSessionCupidonResponsePacket(players[0], players[1]);
	}
}
