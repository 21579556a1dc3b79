/*
 * Contract for drawing a game interface, given the game GameObject to draw with.
 */
using UnityEngine;

public interface GUIGame
{
    void DrawGui(GameObject gameInst);
}
