/*
 * Exposes an animation as an IEnumerator, so a caller can advance it one step at a time.
 */
using System.Collections;

public interface GUIAnimate
{
    IEnumerator StepByStepAnimation();
}
