/// <summary>
/// Cause of a player's death, stored as an int; NONE is last, with value 5.
/// </summary>
public enum DeathReason : int
{

    LG_KILL, VILLAGER_KILL, WITCH_KILL, INCOUPLE_KILL, HUNTER_KILL, NONE

}
