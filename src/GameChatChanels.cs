/// <summary>
/// Chat channels stored as ints, from SPECTATORS at 0 to NONE at 4.
/// </summary>
public enum GameChatChanels : int
{

    SPECTATORS, LOUPGAROUS, VILLAGEOIS, WAITING, NONE 

}
