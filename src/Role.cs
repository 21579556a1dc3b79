/// <summary>
/// Stored as a byte; CUPIDON = 5 makes FORTUNETELLER 6 and WEREWOLF 7, so no member has value 4.
/// </summary>
public enum Role : byte
{

    NONE, VILLAGER, WITCH, THIEF, CUPIDON = 5, FORTUNETELLER, WEREWOLF

}
