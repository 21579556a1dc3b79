/*
 * Draws the in-game IMGUI on its object: an optional countdown box, then the escape menu, a
 * temporary screen or the main screen, in that order of priority. Screens arrive through the
 * LG_GUI_ messages, and animated ones get their animation coroutine started here. The timer
 * messages store a start time and a duration, and OnGUI counts down from them.
 */
using UnityEngine;

public class GameGUIScript : MonoBehaviour {

    private GUIGame actualGui;
    private GUIGameTemp tempGui;
    private GUIGameOverlay overlayGui;
    private bool gameMenu = false;
    private bool timerRunning = false;
    private float triggerTime, timer;

    private void OnGUI() {
        GUI.skin = GUIUtils.LGSkin;

        if (this.timerRunning) {
            // Seconds left. E.g. a 90 s timer read 25 s after it started leaves 65, shown as 1 : 5
            // because seconds are not zero-padded.
            float remTime = this.triggerTime - (Time.time - this.timer);
            int min = (int)(remTime / 60);
            int sec = (int)(remTime - min * 60);
            GUI.Box(GUIUtils.AlignOnGrid(13, 0, 16, 2), min + " : " + sec);

            if ((Time.time - this.timer) > this.triggerTime)
                this.timerRunning = false;
        }

        if (this.gameMenu) {
            this.DrawGameMenu();
        }else if (this.tempGui != null) {
            this.tempGui.DrawGui(this.gameObject);

            // A finished temporary screen is dropped, so the next frame falls back to the main
            // screen.
            if (this.tempGui.IsDone())
                this.tempGui = null;
        }else {
            this.actualGui.DrawGui(this.gameObject);
        }
    }

    private void Update() {
        if (this.actualGui != null && this.actualGui is GUIUpdatable)
            (this.actualGui as GUIUpdatable).UpdateGUI(this.gameObject);

        if (Input.GetKeyDown(KeyCode.Escape))
            this.gameMenu = !this.gameMenu;
    }

    private void DrawGameMenu() {
        if (GUI.Button(GUIUtils.AlignOnGrid(14, 18, 14, 2), "Déconnexion")) {
            // Both messages go to this object's components: the client is stopped first, then the
            // whole game.
            this.gameObject.SendMessage("LG_Client_Stop");
            this.gameObject.SendMessage("LG_Game_Stop");
        }
        if (GUI.Button(GUIUtils.AlignOnGrid(14, 21, 14, 2), "Reprendre le jeu"))
            this.gameMenu = false;
    }

    public void LG_GUI_SetGUI(GUIGame gui) {
        this.actualGui = gui;
        if(gui is GUIAnimate) {
            // The animation runs as a coroutine on this component alongside the drawing in OnGUI.
            StartCoroutine((gui as GUIAnimate).StepByStepAnimation());
        }
    }

    public void LG_GUI_SetTempGUI(GUIGameTemp gui) {
        this.tempGui = gui;
        if (gui is GUIAnimate) {
            StartCoroutine((gui as GUIAnimate).StepByStepAnimation());
        }
    }

    public void LG_Start_Timer(float triggerTime) {
        this.timer = Time.time;
        this.triggerTime = triggerTime;
        this.timerRunning = true;
    }

    public void LG_Stop_Timer() {
        this.timerRunning = false;
    }
}
