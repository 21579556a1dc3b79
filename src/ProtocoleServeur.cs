/// <summary>
/// IDs of packets the server sends. ClientPacketManager maps each of these to a decoding class, and
/// PacketManager compares them with the first byte of every incoming frame. Values may repeat
/// ProtocoleClient's, because each direction is decoded with its own table, but they must be unique
/// within this class.
/// </summary>
public class ProtocoleServeur
{
    /*ORDRE DES PACKETS SERVEURS*/
    public const byte CONFLICT_VERSION = 0;
    public const byte IDENTITY_REQUEST = 1;
    public const byte LOGIN_REQUEST = 2;
    public const byte LOGIN_CONFIRM = 3;

    public const byte LIST_PLAYER = 4;
    public const byte GAMESESSION_JOIN = 5;
    public const byte GAMESESSION_READY_CHANGE = 6;
    public const byte GAMESESSION_STATE_CHANGE = 7;
    public const byte GAMESESSION_ROLE = 8;
    public const byte GAMESESSION_PHASE = 9;
    public const byte GAMESESSION_SURVIVORSNAME = 10;
    public const byte GAMESESSION_SWAPROLE = 11;
    public const byte GAMESESSION_LOVE = 12;
    public const byte GAMESESSION_DIVINATION = 13;
    public const byte GAMESESSION_TIMERUPDATE = 14;
    public const byte GAMESESSION_DEADSURVIVORS = 15;
    public const byte GAMESESSION_PLAYERDISCONNECTED = 16;
    public const byte GAMESESSION_VICTORY = 17;
    public const byte GAMESESSION_WITCHPOTIONS = 18;
    /// <summary>
    /// The three vote IDs count upward in the reverse order of their names; the registry and the
    /// server only need the numbers to match.
    /// </summary>
    public const byte GAMEVOTE_LIST_SUBMIT = 19;
    public const byte GAMEVOTE_LIST_OPTION = 20;
    public const byte GAMEVOTE_LIST_VOTERS = 21;

    public const byte GAMECHAT_MESSAGE = 22;
    public const byte GAMECHAT_LIST_MESSAGES = 23;


    /// <summary>
    /// The last two byte values are used for connection control, matching the DECONNEXION and PONG
    /// positions in the client table.
    /// </summary>
    public const byte CLOSE = 254;
    public const byte PING = 255;
}
