/*
 * Contract for a menu that draws its interface from a given menu GameObject.
 */
using UnityEngine;

public interface GUIMenu
{
    void DrawGui(GameObject menuInst);
}
