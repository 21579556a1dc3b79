/*
 * Tints a set of sprites and turns a rotor from one shared angle, actualRot, kept in degrees
 * between 0 and 360. In auto mode Update advances the angle with time and writes it to the rotor.
 * A manual day or night request turns auto off and hands the rotor to the Slerp coroutine, which
 * moves the angle forward to 60 for day or 240 for night. The sprite tint is recomputed from the
 * angle on every frame in both modes.
 */
using System.Collections;

using UnityEngine;

public class DayNightManagerScript : MonoBehaviour {
    public Transform rotor;
    public SpriteRenderer[] objectsRenders;

    private bool auto = true;
    /// <summary>
    /// Last requested state, true for day; it starts as day, but a first manual day request still
    /// runs because auto starts true.
    /// </summary>
    private bool actual = true;
    private float actualRot;

    private void Update() {
        // Five degrees per second, so a full auto cycle takes 72 seconds.
        if (auto)
            this.actualRot += Time.deltaTime * 5;

        float angle = Mathf.PI * -this.actualRot / 180;
        foreach (SpriteRenderer sr in this.objectsRenders) {
            // Red and green are 1 - 0.65 * sin(-actualRot in radians), with blue fixed at 1: at
            // 270 degrees they drop to 0.35 for a blue tint, at 0 and 180 they are 1, and between
            // 0 and 180 they rise above 1.
            sr.color = new Color(1-(Mathf.Sin(angle))*0.65f, 1 - (Mathf.Sin(angle)) * 0.65f, 1);
        }
        this.actualRot = this.actualRot > 360 ? this.actualRot - 360 : this.actualRot;

        // In manual mode only Slerp moves the rotor, so Update leaves it alone.
        if (auto) {
            Vector3 rot = this.rotor.eulerAngles;
            rot.z = -this.actualRot;
            this.rotor.eulerAngles = rot;
        }
    }

    public void LG_DayNight_Auto() {
        this.auto = true;
    }

    /// <summary>
    /// This only restarts the transition when leaving auto mode or switching day and night.
    /// Repeated calls with the same value are ignored. A transition still running is stopped first.
    /// </summary>
    public void LG_DayNight_Manual(bool day) {
        if(this.auto || this.actual != day) {
            this.auto = false;
            this.actual = day;
            StopAllCoroutines();
            StartCoroutine(this.Slerp(day));
        }
    }

    /// <summary>
    /// Moves the angle forward only: when it is already past the target, the destination is raised
    /// by 360 so the angle climbs through the wrap. E.g. from 300 to day: destination 420, step
    /// 1.2, the angle wraps after 50 steps and ends on 60. The 100 steps wait at least 0.01 s each.
    /// </summary>
    private IEnumerator Slerp(bool day) {
        if (day) {
            float destRot = this.actualRot > 60 ? 360+60 : 60;
            float step = (destRot - this.actualRot) / 100;
            for (int i = 0; i < 100; i++) {
                this.actualRot += step;
                this.actualRot = this.actualRot > 360 ? this.actualRot - 360 : this.actualRot;
                Vector3 rot = this.rotor.eulerAngles;
                rot.z = -this.actualRot;
                this.rotor.eulerAngles = rot;
                yield return new WaitForSeconds(0.01f);
            }
        }else {
            float destRot = this.actualRot > 240 ? 360+240 : 240;
            float step = (destRot - this.actualRot) / 100;
            for (int i = 0; i < 100; i++) {
                this.actualRot += step;
                this.actualRot = this.actualRot > 360 ? this.actualRot - 360 : this.actualRot;
                Vector3 rot = this.rotor.eulerAngles;
                rot.z = -this.actualRot;
                this.rotor.eulerAngles = rot;
                yield return new WaitForSeconds(0.01f);
            }
        }       
    }
}
