/*
 * Drives the menu: OnGUI draws whichever GUIMenu is current. Menu screens switch it, or start a
 * game, by sending messages to this object by name.
 */
using UnityEngine;

/// <summary>
/// Gere l'affichage des GUI et la creation d'un jeu.
/// </summary>
public class MenuGUIScript : MonoBehaviour
{
	private GUIMenu actualGui = new GUIMenuMain();

	private void Start()
	{
		// Styles and deck data are built once here, and OnGUI relies on LGSkin being set.
		GUIUtils.InitializeSkin();
		LGDeck.InitializeDeck();
	}

	private void OnGUI()
	{
		GUI.skin = GUIUtils.LGSkin;
		actualGui.DrawGui(gameObject);
	}

	/* ================================================
	 * Messages
	 * ================================================
	 */

	public void LG_Menu_SetGUI(GUIMenu gui)
	{
		actualGui = gui;
	}

	public void LG_Menu_CreateGameHebergement(GameParameters.HebergementParam infos)
	{
		// Each call instantiates a new Game prefab, which receives its start parameters by
		// message.
		GameObject newGameObject = Instantiate(Resources.Load<GameObject>("Prefabs/Game"));
		newGameObject.SendMessage("LG_Game_StartHebergement", infos);
	}

	public void LG_Menu_CreateGameConnexion(GameParameters.ConnexionParam infos)
	{
		GameObject newGameObject = Instantiate(Resources.Load<GameObject>("Prefabs/Game"));
		newGameObject.SendMessage("LG_Game_StartConnexion", infos);
	}
}
