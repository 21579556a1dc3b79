/*
 * Shows only the inherited chat view, with a header text that the caller supplies.
 */
using UnityEngine;

public class GUIGameSessionWaiting : GUIGameWithChat, GUIAnimate
{
	public GUIGameSessionWaiting(RemoteServerInfos serverInfos, string finalText) : base(serverInfos, finalText)
	{
	}
}
