/// <summary>
/// Game phases as int values; VILLAGERDEAD_PHASE comes after END_PHASE, with value 9.
/// </summary>
public enum GamePhase : int
{
    START_PHASE, CUPIDON_PHASE, THIEF_PHASE, FORTUNETELLER_PHASE, WEREWOLF_PHASE,
    WITCH_PHASE, DEAD_PHASE, VILLAGER_PHASE, END_PHASE, VILLAGERDEAD_PHASE

}
