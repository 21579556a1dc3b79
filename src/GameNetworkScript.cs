/*
 * Starts and ends a game session on its object. Hosting hides the menu, adds and starts a server
 * component and then, unless an error was reported meanwhile, adds a client that joins with the
 * host's password. Joining skips the server step. Both paths show the loading screen. Stopping
 * restores the menu, stops any server and destroys the object.
 */
using UnityEngine;

public class GameNetworkScript : MonoBehaviour {

    private GameObject menuInst;
    private bool errorRaised = false;

    public void LG_Game_StartHebergement(GameParameters.HebergementParam infos) {
        this.menuInst = GameObject.FindGameObjectWithTag("Menu");
        this.menuInst.SetActive(false);

        this.gameObject.AddComponent(typeof(ServeurScript));
        this.gameObject.SendMessage("LG_Serveur_Bind", new Server(infos.guid, infos.motDePasse));
        this.gameObject.SendMessage("LG_Serveur_StartServeur", infos);

        // SendMessage runs its receivers at once, so an error raised through LG_Game_RaiseError
        // while the server starts is already recorded here.
        if (!this.errorRaised) {
            this.gameObject.AddComponent(typeof(ClientScript));
            this.gameObject.SendMessage("LG_Client_SetPressetPasword", infos.motDePasse);
            this.gameObject.SendMessage("LG_Client_StartConnexion", GameParameters.CreateConnexionParams(infos.adresse, infos.port, infos.guid));
            this.gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameLoading());
        }
    }

    public void LG_Game_StartConnexion(GameParameters.ConnexionParam infos) {
        this.menuInst = GameObject.FindGameObjectWithTag("Menu");
        this.menuInst.SetActive(false);

        this.gameObject.AddComponent(typeof(ClientScript));
        this.gameObject.SendMessage("LG_Client_StartConnexion", infos);
        this.gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameLoading());
    }

    public void LG_Game_RaiseError() {
        this.errorRaised = true;
    }

    public void LG_Game_Stop() {
        this.menuInst.SetActive(true);

        // Only a hosting session has a server to stop.
        if (this.gameObject.GetComponent<ServeurScript>() != null)
            this.gameObject.SendMessage("LG_Serveur_Stop");

        Destroy(this.gameObject);
    }
}
