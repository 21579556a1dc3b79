/// <summary>
/// IDs the client writes as the first byte of each outgoing frame. The server decodes them with its
/// own table, so each value must stay unique within this class.
/// </summary>
public class ProtocoleClient
{
    public const byte VERSION_CHECK = 0;

    public const byte IDENTITY_RESPONSE = 1;

    public const byte LOGIN_RESPONSE = 2;
    public const byte PLAYERS_INFOS_REQUEST = 3;

    public const byte GAMESESSION_START = 4;

    public const byte GAMESESSION_RESPONSE_START = 5;

    public const byte GAMESESSION_RESPONSE_THIEF = 6;
    public const byte GAMESESSION_RESPONSE_CUPIDON = 7;
    public const byte GAMESESSION_RESPONSE_FORTUNETELLER = 8;
    public const byte GAMESESSION_RESPONSE_WITCH = 9;
    public const byte GAMESESSION_RESPONSE_DEAD = 10;
    public const byte GAMESESSION_RESPONSE_END = 11;

    public const byte GAMECHAT_MESSAGE = 12;

    public const byte GAMEVOTE_BALLOT = 13;

    /// <summary>
    /// The last two byte values are used for connection control, away from the sequential game IDs.
    /// </summary>
    public const byte DECONNEXION = 254;
    public const byte PONG = 255;
}
