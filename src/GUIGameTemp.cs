/*
 * Extends GUIGame with IsDone, so callers can ask whether the drawable has finished.
 */
using UnityEngine;

public interface GUIGameTemp : GUIGame
{
    bool IsDone();
}
