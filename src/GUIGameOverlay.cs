/*
 * Drawable overlay contract that also answers whether the view behind it is visible.
 */
using UnityEngine;

public interface GUIGameOverlay
{
    void DrawGui(GameObject gameInst);
    bool IsBackVisible();
}
