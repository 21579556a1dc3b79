using System.Collections.Generic;
using UnityEngine;

public class LGDeck
{
	public static Dictionary<Role, Texture2D> Textures { get; private set; }
	public static Dictionary<Role, string> Names { get; private set; }

	/// <summary>
	/// Each role must appear once; Add throws if a role is added twice, and a missing texture file
	/// loads as null.
	/// </summary>
	public static void InitializeDeck()
	{
		// Textures
		Textures =  new Dictionary<Role, Texture2D>();
		Textures.Add(Role.Cupidon, Resources.Load<Texture2D>("Textures/Cupidon"));
		Textures.Add(Role.Voyante, Resources.Load<Texture2D>("Textures/Voyante"));
		Textures.Add(Role.Sorciere, Resources.Load<Texture2D>("Textures/Sorciere"));
		Textures.Add(Role.Voleur, Resources.Load<Texture2D>("Textures/Voleur"));
		Textures.Add(Role.Villageoi, Resources.Load<Texture2D>("Textures/Villageoi"));
		Textures.Add(Role.LoupGarou, Resources.Load<Texture2D>("Textures/LoupGarou"));

		// Noms
		Names = new Dictionary<Role, string>();
		Names.Add(Role.Cupidon, "Cupidon");
		Names.Add(Role.Voyante, "La voyante");
		Names.Add(Role.Sorciere, "La sorcière");
		Names.Add(Role.Voleur, "Le voleur");
		Names.Add(Role.Villageoi, "Un villageoi");
		Names.Add(Role.LoupGarou, "Un loup-garou");
	}
}
