/*
 * Static lookup of each role's card texture and display name, loaded from Resources by
 * InitializeDeck. InitializeDeck must run before either dictionary is read. A second call replaces
 * both with new dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public class LGDeck
{
	public static Dictionary<Role, Texture2D> Textures { get; private set; }
	public static Dictionary<Role, string> Names { get; private set; }

	public static void InitializeDeck()
	{
		// Textures
		Textures =  new Dictionary<Role, Texture2D>();
		// Resources.Load returns null when no asset is found, so a missing texture becomes a null
		// entry rather than an error here.
		Textures.Add(Role.CUPIDON, Resources.Load<Texture2D>("Textures/Cupidon"));
		Textures.Add(Role.FORTUNETELLER, Resources.Load<Texture2D>("Textures/Voyante"));
		Textures.Add(Role.WITCH, Resources.Load<Texture2D>("Textures/Sorciere"));
		Textures.Add(Role.THIEF, Resources.Load<Texture2D>("Textures/Voleur"));
		Textures.Add(Role.VILLAGER, Resources.Load<Texture2D>("Textures/Villageoi"));
		Textures.Add(Role.WEREWOLF, Resources.Load<Texture2D>("Textures/LoupGarou"));

		// Noms
		Names = new Dictionary<Role, string>();
		Names.Add(Role.CUPIDON, "Cupidon");
		Names.Add(Role.FORTUNETELLER, "La voyante");
		Names.Add(Role.WITCH, "La sorcière");
		Names.Add(Role.THIEF, "Le voleur");
		Names.Add(Role.VILLAGER, "Un villageoi");
		Names.Add(Role.WEREWOLF, "Un loup-garou");
	}
}
