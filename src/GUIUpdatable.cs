/*
 * Contract for updating interface state, given the game GameObject to work with.
 */
using UnityEngine;

public interface GUIUpdatable
{
    void UpdateGUI(GameObject gameInst);
}
